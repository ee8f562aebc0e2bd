/*
 * Exposes a COM-callable service object for a hard totals device and forwards every OPOS call
 * across .NET Remoting to a remote HardTotals service, turning its exceptions into integer result
 * codes. The constructor picks an IPC or loopback TCP channel, activates the remote object at a
 * fixed URL and keeps its lease alive with a client sponsor. It also routes the object's
 * status-update and direct-IO events through wrapper objects into onStatusUpdate and onDirectIO,
 * which queue them for the COM control object. OpenService must run before the other calls,
 * because it stores that control object, opens the remote device and gives the device name to the
 * binary converter that string arguments and results pass through. Most calls clear resultCode and
 * resultCodeExtended, call the service and store any failure there, where GetPropertyNumber can
 * read it back. CloseService unhooks the events, releases the sponsor and drops the proxy.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using ibm.pos.serviceobjects.constants;

namespace COMProxy
{
    // For late bound clients
    [ProgId("IBM.SDIHardTotalsSO")]
    public class HardTotalsSO : IHardTotals
    {
        /// <summary>
        /// Dispatch object of the COM control, stored by OpenService. Both event handlers call
        /// GetType on it and queue events against it, so it must be set before the remote service
        /// raises its first event.
        /// </summary>
        private Object coInterface;
        /// <summary>
        /// Transparent proxy to the remote HardTotals object, created in the constructor. Every
        /// method and property call goes through it. CloseService sets it to null, after which
        /// calls that reach it fail.
        /// </summary>
        private ibm.pos.serviceobjects.HardTotals remoteableService;
        /// <summary>
        /// Result of the most recent call. clearErrorCodes resets it at the start of most calls,
        /// and GetPropertyNumber returns it for the ResultCode index without clearing it first.
        /// </summary>
        private int resultCode;
        /// <summary>
        /// Extended code taken from the last PointOfServiceException. Handlers for general
        /// exceptions set only resultCode, so after such a failure this still holds the
        /// OPOS_SUCCESS that clearErrorCodes wrote.
        /// </summary>
        private int resultCodeExtended;
        /// <summary>
        /// OPOS_SUCCESS after OpenService succeeds and 450 after it fails. GetOpenResult reports
        /// it. Before any OpenService it holds the int default of 0.
        /// </summary>
        private int openResult;
        /// <summary>
        /// Converts between the strings the COM client passes and the strings or byte arrays the
        /// remote service takes. GetPropertyNumber and SetPropertyNumber read and write its
        /// BinaryConversion setting.
        /// </summary>
        private BinaryConverter binaryConverter;
        /// <summary>
        /// Keeps the remote object's lease renewed while this proxy is registered with it.
        /// CloseService unregisters it, closes it and sets it to null.
        /// </summary>
        private System.Runtime.Remoting.Lifetime.ClientSponsor sponsor;
        /// <summary>
        /// Freeze request made through COFreezeEvents. COFreezeEvents combines it with freezeEvents
        /// before it writes the remote FreezeEvents property.
        /// </summary>
        private bool coFreezeEvents;
        /// <summary>
        /// Freeze request made by the application through SetPropertyNumber's FreezeEvents index.
        /// </summary>
        private bool freezeEvents;
        /// <summary>
        /// Set only after a successful OpenService. The finalizer checks it to decide whether
        /// CloseService still has to run.
        /// </summary>
        private bool opened;
        /// <summary>
        /// Trace logger created in the constructor. Nearly every statement that writes to it first
        /// checks isActive, so its text is built only when tracing is on.
        /// </summary>
        private ibm.pos.serviceobjects.TraceLogger traceLogger;
        /// <summary>
        /// The IPC or TCP channel chosen in the constructor. The remote service uses it to call
        /// back into this process when it raises events.
        /// </summary>
        private System.Runtime.Remoting.Channels.IChannel theChannel;
        /// <summary>
        /// This process, read once in the constructor. Its Id goes to the remote open call so the
        /// service knows which process owns the session.
        /// </summary>
        private System.Diagnostics.Process OPOSAppProcess;
        /// <summary>
        /// Bridge for status-update events: the remote event is subscribed to the wrapper's
        /// handler, and the wrapper's local delegate is subscribed to onStatusUpdate.
        /// </summary>
        private ibm.pos.serviceobjects.events.StatusUpdateEventWrapper statusUpdateEventWrapper;
        /// <summary>
        /// Bridge for direct-IO events, wired the same way as the status-update wrapper, ending in
        /// onDirectIO.
        /// </summary>
        private ibm.pos.serviceobjects.events.DirectIOEventWrapper directIOEventWrapper;
        /// <summary>
        /// Counter stamped on each queued event. Both event handlers increment it, so status-update
        /// and direct-IO events share one sequence.
        /// </summary>
        private uint sequenceNumber;
        /// <summary>
        /// Queue that SendEventToMCS items are added to. The first event that arrives creates it,
        /// so it stays null until then.
        /// </summary>
        private GenericEventsQueue eventsQueue;

        /// <summary>
        /// SequenceNumber
        /// </summary>
        public uint SequenceNumber
        {
            // The handlers increment through this property and then read it, so the first queued
            // event carries 1. As a uint it wraps back to 0 after 4294967295.
            get { return this.sequenceNumber; }
            set { this.sequenceNumber = value; }
        }

        /// <summary>
        /// Public constructor for COMProxy.HardTotalsSO
        /// </summary>
        public HardTotalsSO()
        {
            // The trace starts with only the device class because the device name is not known
            // yet. OpenService initializes it again with both values.
            this.traceLogger = new ibm.pos.serviceobjects.TraceLogger();
            this.traceLogger.InitializeTrace("HardTotals", System.String.Empty);

            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "HardTotalsSO", "Remoting Started ...");
            opened = false;
            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, this.ToString(), "Get Current Process:");
                // The process Id is needed later by OpenService. If it can't be read, the
                // constructor returns here, before the converter, the channel, the proxy or the
                // event wiring are created.
                this.OPOSAppProcess = System.Diagnostics.Process.GetCurrentProcess();
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, this.ToString(), "Current Process: " + this.OPOSAppProcess.Id.ToString());
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, this.ToString(), "Exception: " + e.Message);
                return;
            }

            // The converter writes to the same logger as this object.
            this.binaryConverter = new BinaryConverter(this.traceLogger);

            // Full deserialization on the server sink lets the remote side send delegates and
            // object references back into this process. Event subscription needs these, and the
            // default Low level refuses many of them.
            System.Runtime.Serialization.Formatters.TypeFilterLevel typeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
            
            System.Runtime.Remoting.ObjectHandle handle;
            // The server provider handles the incoming callbacks, which is where the
            // TypeFilterLevel applies. The client provider handles outgoing calls to the service.
            System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider serverProvider = new System.Runtime.Remoting.Channels.BinaryServerFormatterSinkProvider();
            serverProvider.TypeFilterLevel = typeFilterLevel;
            System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider clientProvider = new System.Runtime.Remoting.Channels.BinaryClientFormatterSinkProvider();
            // Channel properties filled by whichever branch below is taken. The same dictionary
            // then goes to the IPC or TCP channel constructor.
            System.Collections.IDictionary props = new System.Collections.Hashtable();
            // Holds the single activation URL. Each branch sets element 0, and CreateInstance
            // reads it when it activates the remote object.
            System.Runtime.Remoting.Activation.UrlAttribute[] attrs = new System.Runtime.Remoting.Activation.UrlAttribute[1];
            bool IPCFound = false;
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "HardTotalsSO", "Remoting is choosing channel ...");
            // If AIP_OPOS_FORCE_TCP equals ON, compared without regard to case, the IPC search is
            // skipped and the TCP branch runs. Any other value, or no variable at all, leaves IPC
            // preferred.
            String ForceTCP = Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_TCP");
            if ((ForceTCP != null) && (String.Compare(ForceTCP, "ON", true) == 0))
            {
                IPCFound = false;
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "HardTotalsSO", "AIP_OPOS_FORCE_TCP is ON");
                    Console.WriteLine("AIP_OPOS_FORCE_TCP is ON");
                }
            }
            else
            {
                // IpcChannel is found by its type name among the types of the assembly that holds
                // TcpChannel, and it is created through reflection. If no such type exists,
                // IPCFound stays false and the TCP branch runs.
                Type[] assemblyTypes = typeof(System.Runtime.Remoting.Channels.Tcp.TcpChannel).Assembly.GetTypes();
                foreach (Type type in assemblyTypes)
                {
                    if (type.Name.Equals("IpcChannel"))
                    {
                        IPCFound = true;
                        // A new Guid as portName gives each instance its own IPC listening port
                        // for callbacks. The channel name, however, is the same on every call.
                        string portName = Guid.NewGuid().ToString();
                        props["name"] = "POSServiceChannel";
                        props["portName"] = portName;
                        props["typeFilterLevel"] = typeFilterLevel.ToString();
                        // authorizedGroup limits which accounts may connect to this IPC port. The
                        // group comes from SID.getRegionalEveryoneFromSID, and the trace line
                        // below logs it.
                        props["authorizedGroup"] = ibm.pos.serviceobjects.SID.getRegionalEveryoneFromSID();
                        // The IpcChannel constructor takes the properties, then the client sink
                        // provider, then the server sink provider, matching the TcpChannel call
                        // below.
                        theChannel = (System.Runtime.Remoting.Channels.IChannel)Activator.CreateInstance(type, new object[] { props, clientProvider, serverProvider });
                        // Fixed IPC URL of the remote service object. Only the callback port name
                        // varies between instances.
                        attrs[0] = new System.Runtime.Remoting.Activation.UrlAttribute("ipc://POSService/IBMPOSServices");
                        if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "HardTotalsSO", "authorizedGroup = " + props["authorizedGroup"]);
                        // The loop stops at the first type named IpcChannel, so at most one
                        // channel is created.
                        break;
                    }
                }
            }

            if (!IPCFound)
            {   
                // Port 0 tells TcpChannel to have the system choose a free port for the callback
                // listener. rejectRemoteRequests accepts connections only from the local machine.
                props["port"] = 0;
                props["rejectRemoteRequests"] = true;
                // A Guid name makes every TCP channel's name unique, so registering it does not
                // clash with a channel that another instance registered in the same process.
                string strTcpChannelName = System.Guid.NewGuid().ToString();
                props["name"] = strTcpChannelName;
                props["typeFilterLevel"] = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;
                theChannel = new System.Runtime.Remoting.Channels.Tcp.TcpChannel(props, clientProvider, serverProvider);
                // In TCP mode the service is reached on the loopback address at the fixed port
                // 8051.
                attrs[0] = new System.Runtime.Remoting.Activation.UrlAttribute("tcp://127.0.0.1:8051/IBMPOSServices");
            }


            // Logs which transport was chosen, which helps when AIP_OPOS_FORCE_TCP or a missing
            // IpcChannel type changed the result.
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "HardTotalsSO", "IPCFound = " + IPCFound);

            // Try to register this channel.  If we fail because it is already registered, that is ok.
            try
            {
                // The false argument registers without channel security. Because the IPC channel
                // name is fixed, a second instance in the same process gets a RemotingException,
                // and the catch below lets it go on with the channel already registered.
                System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(theChannel, false);
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "HardTotalsSO", "Channel " + theChannel.ChannelName + " has been registered");
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "HardTotalsSO", "Channel " + theChannel.ChannelName + " was already registered");
            }

            // Diagnostic listing only: it walks RegisteredChannels and traces each channel's name
            // and priority without changing anything.
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "HardTotalsSO", "Number of Registered Channels = " + System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels.Length);
            System.Runtime.Remoting.Channels.IChannel[] channels = System.Runtime.Remoting.Channels.ChannelServices.RegisteredChannels;
            foreach (System.Runtime.Remoting.Channels.IChannel lchannel in channels)
            {
                if (this.traceLogger.isActive())
                {
                    this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "HardTotalsSO", "Channel Name: " + lchannel.ChannelName);
                    this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "HardTotalsSO", "Channel Priority: " + lchannel.ChannelPriority);
                }
            }

            // Get an instance of this.remoteableService
            Type typeFromCLSID = typeof(ibm.pos.serviceobjects.HardTotals);
            // The assembly and type names of the local HardTotals type are passed with the URL
            // attribute. Activator.CreateInstance therefore activates the object at the remote URL
            // instead of in this process and returns an ObjectHandle that wraps the proxy.
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetAssembly(typeFromCLSID);
            handle = (System.Runtime.Remoting.ObjectHandle)Activator.CreateInstance(assembly.ToString(), typeFromCLSID.ToString(), attrs);

            // Unwrap proxy to remote object
            this.remoteableService = (ibm.pos.serviceobjects.HardTotals)(handle.Unwrap());
            // Unwrapping the handle gives the transparent proxy that all later calls use. The
            // lease fetched here is not used further.
            System.Runtime.Remoting.Lifetime.ILease lease = (System.Runtime.Remoting.Lifetime.ILease)this.remoteableService.GetLifetimeService();

            // Manage lifetime service of the remote object on client side
            this.sponsor = new System.Runtime.Remoting.Lifetime.ClientSponsor(new System.TimeSpan(0, 0, 1));
            // ClientSponsor renews the remote lease by the one-second span each time the lease
            // manager asks, for as long as the proxy stays registered. This keeps the remote
            // object alive between calls.
            this.sponsor.Register(this.remoteableService);

            // Hook onto events and pump them thru to the client.

            // status update events
            this.statusUpdateEventWrapper = new ibm.pos.serviceobjects.events.StatusUpdateEventWrapper();
            // Chain for a status update: the remote statusUpdateEvents event calls the wrapper's
            // LocallyHandleStatusUpdate, and the wrapper's LocalStatusUpdateDelegate is subscribed
            // to onStatusUpdate in this object.
            this.statusUpdateEventWrapper.LocalStatusUpdateDelegate += new ibm.pos.serviceobjects.events.StatusUpdateEvent(onStatusUpdate);
            // Subscribing the wrapper's method, rather than onStatusUpdate directly, is what gets
            // sent to the remote object. CloseService removes this subscription again with an
            // equal delegate.
            this.remoteableService.statusUpdateEvents += new ibm.pos.serviceobjects.events.StatusUpdateEvent(this.statusUpdateEventWrapper.LocallyHandleStatusUpdate);

            // direct IO Events
            this.directIOEventWrapper = new ibm.pos.serviceobjects.events.DirectIOEventWrapper();
            // Direct-IO events use the same two-step path as status updates: the remote
            // directIOEvents event calls the wrapper, and the wrapper's delegate calls onDirectIO.
            this.directIOEventWrapper.LocalDirectIODelegate += new ibm.pos.serviceobjects.events.DirectIOEvent(onDirectIO);
            this.remoteableService.directIOEvents += new ibm.pos.serviceobjects.events.DirectIOEvent(this.directIOEventWrapper.LocallyHandleDirectIO);

            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "HardTotalsSO", "Remoting completed.");
            // The listener is released once construction finishes. OpenService later initializes
            // the trace again for the real device.
            this.traceLogger.ReleaseListener();
        }


        /// <summary>
        /// Destructor for COMProxy.HardTotalsSO
        /// </summary>
        ~HardTotalsSO()
        {
            // The finalizer closes the remote session only if OpenService succeeded and
            // CloseService has not already cleared the flag.
            if (this.opened)
            {
                try
                {
                    // Exceptions are swallowed here because an exception escaping a finalizer ends
                    // the process.
                    CloseService();
                }
                catch (Exception)
                {
                }
            }
        }


        /// <summary>
        /// Handler for remote status update events
        /// </summary>
        private void onStatusUpdate(object o, ibm.pos.serviceobjects.events.StatusUpdateEventArgs arg)
        {
            // Relies on OpenService having stored coInterface; GetType throws if an event arrives
            // before that.
            Type sourceObj = this.coInterface.GetType();
            object[] paramArray = new object[1] { new Object() };
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onStatusUpdate", " - Entry");

            // Capture the message status
            paramArray[0] = arg.Status;
            string arrayItems = "Status = " + paramArray[0].ToString();
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onStatusUpdate", arrayItems);

            // Call the property set
            this.SequenceNumber++;

            // Send the event to the MCS Push Channel
            if (eventsQueue == null) eventsQueue = new GenericEventsQueue();
            // Each event becomes a SendEventToMCS item that carries the logger, the new sequence
            // number, the method name SOStatusUpdate, the target dispatch object and the argument
            // array. The queue, created here on first use, takes over delivery.
            eventsQueue.Add(new SendEventToMCS(this.traceLogger, this.SequenceNumber, "SOStatusUpdate", this.coInterface, paramArray));

            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onStatusUpdate", " - Exit");
        }


        /// <summary>
        /// Handler for remote direct IO Events
        /// </summary>
        private void onDirectIO(object o, ibm.pos.serviceobjects.events.DirectIOEventArgs arg)
        {
            Type sourceObj = this.coInterface.GetType();
            // Three argument slots, in this order: event number, numeric data and the string data
            // that will be encoded below.
            object[] paramArray = new object[3] { new Object(), new Object(), new Object() };
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onDirectIO", " - Entry");

            // Capture the parameters passed in by the remote DirectIO event
            paramArray[0] = arg.EventNumber;
            paramArray[1] = arg.Data;
            // A missing blob becomes an empty string, so the COM event always gets a string in the
            // third slot.
            if (arg.Blob == null)
            {
                paramArray[2] = String.Empty;
            }
            else
            {
                // The blob is cast to string and turned into bytes with Encoding.Default, the
                // system ANSI code page; for example "AB" gives the bytes 0x41 0x42.
                // binaryConverter.Encode then produces the string passed to the client.
                byte[] buf = System.Text.Encoding.Default.GetBytes((string)arg.Blob);
                paramArray[2] = this.binaryConverter.Encode(buf);
            }

            // Each of the three values is traced on its own line. The counter and queue step below
            // match onStatusUpdate, so both event kinds share one sequence.
            string arrayItems = "EventNumber = " + paramArray[0].ToString();
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onDirectIO", arrayItems);
            arrayItems = "Data = " + paramArray[1].ToString();
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onDirectIO", arrayItems);
            arrayItems = "String = " + paramArray[2].ToString();
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onDirectIO", arrayItems);

            // Call the property set
            this.SequenceNumber++;

            // Send the event to the MCS Push Channel
            if (eventsQueue == null) eventsQueue = new GenericEventsQueue();
            
            // Queued under the name SODirectIO with the three encoded arguments.
            eventsQueue.Add(new SendEventToMCS(this.traceLogger, this.SequenceNumber, "SODirectIO", this.coInterface, paramArray));

            // The exit trace includes the sequence number this event received.
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "onDirectIO", " - Exit - Sequence:" + String.Format("{0}",this.SequenceNumber));
        }

        /// <summary>
        /// Support for RetrieveStatistics
        /// </summary>
        public int RetrieveStatistics(ref string arg1)
        {
            // Unlike most methods, RetrieveStatistics reports failure in two ways: a false return
            // from the service, or a PointOfServiceException.
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RetrieveStatistics", "(arg1) - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            // Clearing first means a false return from the service that sets no code still yields
            // OPOS_SUCCESS.
            clearErrorCodes();
            // Call the method
            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RetrieveStatistics", "Calling remotableService.retrieveStatistics()");
                // The service fills arg1 with the statistics text and may set resultCode and
                // resultCodeExtended directly through the ref parameters.
                if (!this.remoteableService.retrieveStatistics(ref arg1, ref this.resultCode, ref this.resultCodeExtended))
                {
                    // On a false return, the code the service wrote into resultCode becomes the
                    // return value.
                    i = this.resultCode;
                }
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                // The exception's codes become the return value and the stored codes. Only
                // PointOfServiceException is caught here, so any other exception reaches the COM
                // caller.
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "RetrieveStatistics", "POSException calling remotableService.retrieveStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }

            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RetrieveStatistics", "(" + arg1 + ") - returning " + i);
            return (i);
        }


        /// <summary>
        /// Support for Write
        /// </summary>
        public int Write(int arg1, string arg2, int arg3, int arg4)
        {
            // This entry trace and the exit trace below run whether or not the logger is active.
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Write", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "write(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4)", "Calling remotableService.write(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4)");
                // arg2 comes from the COM client as a string, and DecodeToBinary turns it into the
                // byte array that the service writes. arg1 is passed through unchanged, as are
                // arg3 and arg4.
                this.remoteableService.write(arg1, this.binaryConverter.DecodeToBinary(arg2), arg3, arg4);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                // Service errors keep their own code and extended code.
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "write(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4)", "POSException calling remotableService.write(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                // Any other failure, including one raised while decoding arg2, is reported as
                // OPOS_E_FAILURE with resultCodeExtended left at OPOS_SUCCESS.
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "write(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Write", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ") - Returning " + i);
            return (i);
        }


        /// <summary>
        /// Support for CloseService
        /// </summary>
        public int CloseService()
        {
            // Closes the session and tears down everything the constructor wired up. The finalizer
            // also calls it when the session is still open.
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CloseService", "() - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method
            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CloseService", "remoteableService = " + remoteableService);
                // The null check lets a second CloseService, or one after a constructor that
                // returned early, skip the remote close.
                if (this.remoteableService != null)
                {
                    if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CloseService", "Calling remotableService.close()");
                    // An error from close is recorded, but the unhooking and sponsor release below
                    // still run.
                    this.remoteableService.close();
                }
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CloseService", "POSException calling remotableService.close(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }

            // Unhook events
            if (this.remoteableService != null) this.remoteableService.statusUpdateEvents -= new ibm.pos.serviceobjects.events.StatusUpdateEvent(this.statusUpdateEventWrapper.LocallyHandleStatusUpdate);
            // Both the remote subscription and the wrapper's local delegate are removed before the
            // wrappers are dropped. Removing the delegates also detaches this object from the
            // remote event source.
            if (this.statusUpdateEventWrapper != null) this.statusUpdateEventWrapper.LocalStatusUpdateDelegate -= new ibm.pos.serviceobjects.events.StatusUpdateEvent(onStatusUpdate);
            this.statusUpdateEventWrapper = null;
            // The direct-IO wrapper is unhooked the same way as the status-update wrapper: first
            // from the remote event, then from onDirectIO.
            if (this.remoteableService != null) this.remoteableService.directIOEvents -= new ibm.pos.serviceobjects.events.DirectIOEvent(this.directIOEventWrapper.LocallyHandleDirectIO);
            if (this.directIOEventWrapper != null) this.directIOEventWrapper.LocalDirectIODelegate -= new ibm.pos.serviceobjects.events.DirectIOEvent(this.onDirectIO);
            this.directIOEventWrapper = null;

            // Prepare to unwrap the object, just release the the sponsor and reset references
            if ((this.sponsor != null) && (this.remoteableService != null))
            {
                // opened is cleared only when both the sponsor and the proxy still exist.
                // Unregistering stops the lease renewals, so the remote object may expire once the
                // service no longer needs it.
                this.opened = false;
                this.sponsor.Unregister(this.remoteableService);
                this.sponsor.Close();
                this.sponsor = null;
            }
            // After this, calls that use the proxy fail. Methods with a general catch report
            // OPOS_E_FAILURE, and the others let the exception out.
            this.remoteableService = null;

            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CloseService", "() - returning " + i);
            return (i);
        }


        /// <summary>
        /// Support for ReleaseFile
        /// </summary>
        public int ReleaseFile(int arg1)
        {
            // Entry and exit traces run unconditionally, as in Write.
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseFile", "(" + arg1.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "releaseFile(arg1)", "Calling remotableService.releaseFile(arg1)");
                // arg1 is passed to the service unchanged.
                this.remoteableService.releaseFile(arg1);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "releaseFile(arg1)", "POSException calling remotableService.releaseFile(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "releaseFile(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseFile", "(" + arg1.ToString() + ") - Returning " + i);
            return (i);
        }


        /// <summary>
        /// Support for ValidateData
        /// </summary>
        public int ValidateData(int arg1)
        {
            // The same call-and-map pattern as ReleaseFile, applied to the service's validateData.
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ValidateData", "(" + arg1.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "validateData(arg1)", "Calling remotableService.validateData(arg1)");
                // arg1 is passed straight through; any decision about validity is made by the
                // remote service.
                this.remoteableService.validateData(arg1);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "validateData(arg1)", "POSException calling remotableService.validateData(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "validateData(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ValidateData", "(" + arg1.ToString() + ") - Returning " + i);
            return (i);
        }


        /// <summary>
        /// Support for CommitTrans
        /// </summary>
        public int CommitTrans()
        {
            // Commits the transaction on the remote service. A PointOfServiceException keeps its
            // codes, and any other exception becomes OPOS_E_FAILURE.
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CommitTrans", "() - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "commitTrans()", "Calling remotableService.commitTrans()");
                // Takes no arguments; the pending transaction lives entirely on the remote side.
                this.remoteableService.commitTrans();
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "commitTrans()", "POSException calling remotableService.commitTrans(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "commitTrans()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CommitTrans", "() - Returning " + i);
            return (i);
        }


        /// <summary>
        /// Support for ResetStatistics
        /// </summary>
        public int ResetStatistics(string arg1)
        {
            // The incoming string is decoded before it is sent. Decoding happens inside the try
            // block, so a decoding failure becomes OPOS_E_FAILURE.
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ResetStatistics", "(" + arg1.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "resetStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1))");
                // DecodeToString converts the client string into the string form the service
                // expects.
                this.remoteableService.resetStatistics(this.binaryConverter.DecodeToString(arg1));
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ResetStatistics", "(" + arg1.ToString() + ") - Returning " + i);
            return (i);
        }


        /// <summary>
        /// Support for UpdateFirmware
        /// </summary>
        public int UpdateFirmware(string arg1)
        {
            // Same decode-then-call pattern as ResetStatistics, with the firmware file name as the
            // argument.
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "UpdateFirmware", "(" + arg1.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateFirmware(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1))");
                // The decoded string is the only argument sent to the service.
                this.remoteableService.updateFirmware(this.binaryConverter.DecodeToString(arg1));
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "UpdateFirmware", "(" + arg1.ToString() + ") - Returning " + i);
            return (i);
        }


        /// <summary>
        /// Support for Rollback
        /// </summary>
        public int Rollback()
        {
            // Undoes the pending remote transaction. Errors are mapped as in CommitTrans.
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Rollback", "() - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "rollback()", "Calling remotableService.rollback()");
                // As with beginTrans and commitTrans, no local state is touched.
                this.remoteableService.rollback();
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "rollback()", "POSException calling remotableService.rollback(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "rollback()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Rollback", "() - Returning " + i);
            return (i);
        }


        /// <summary>
        /// Support for Rename
        /// </summary>
        public int Rename(int arg1, string arg2)
        {
            // Only the second argument goes through the converter; the integer argument is passed
            // unchanged.
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Rename", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "rename(arg1, binaryConverter.DecodeToString(arg2))", "Calling remotableService.rename(arg1, binaryConverter.DecodeToString(arg2))");
                // The decoded arg2 is the new name sent to the service.
                this.remoteableService.rename(arg1, this.binaryConverter.DecodeToString(arg2));
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "rename(arg1, binaryConverter.DecodeToString(arg2))", "POSException calling remotableService.rename(arg1, binaryConverter.DecodeToString(arg2)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "rename(arg1, binaryConverter.DecodeToString(arg2))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Rename", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + i);
            return (i);
        }


        /// <summary>
        /// Must be called before any other method. It stores the COM control object, opens the
        /// remote device for this process and records the outcome for GetOpenResult.
        /// </summary>
        public int OpenService(String DeviceClass, String DeviceName, [MarshalAs(UnmanagedType.IDispatch)] Object COInterface)
        {
            // The trace is initialized again with the real class and device name, replacing the
            // class-only setup from the constructor.
            this.traceLogger.InitializeTrace(DeviceClass, DeviceName);
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface.ToString() + ") - Entry");
            // The control object is stored before the remote open, so events raised during open
            // already have a target.
            this.coInterface = COInterface;

            int i = OPOSConstants.OPOS_SUCCESS;
            clearErrorCodes();
            try
            {
                  if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "OpenService", "Calling remotableService.open()");
                  // The process Id lets the service tie the session to this process.
                  this.remoteableService.open(DeviceName, this.OPOSAppProcess.Id);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "OpenService", "POSException calling remotableService.open(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "OpenService", "Exception Type: " + e.GetType().ToString() + " calling remotableService.open(), msg  = "+  e.Message);
                // A non-service exception sets only the return value; resultCode stays at the
                // OPOS_SUCCESS that clearErrorCodes set.
                i = OPOSErrorCodes.OPOS_E_FAILURE;
            }

            // opened becomes true only here, so the finalizer closes only sessions that were
            // opened successfully.
            if (i == OPOSConstants.OPOS_SUCCESS)
            {
                this.openResult = OPOSConstants.OPOS_SUCCESS;
                this.opened = true;
            }
            else
            {
                // Any failure, whatever its code, is stored as 450 for GetOpenResult.
                this.openResult = 450;
            }
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "OpenService", "binaryConverter.setDeviceName(" +DeviceName+")");
            // The converter gets the device name even when open failed.
            this.binaryConverter.setDeviceName(DeviceName);
            
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface.ToString() + ") - returning " + i);
            return (i);
        }


        /// <summary>
        /// Creates a totals file through the service and returns the new handle in arg2. A failed
        /// call leaves arg2 as it came in.
        /// </summary>
        public int Create(String arg1, ref Int32 arg2, int arg3, bool arg4)
        {
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Error codes are cleared before the entry trace here, the reverse of most other
            // methods.
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Create", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ") - Entry");

            try
            {
                int[] arg2Array = new int[] { 0 };
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Create", "Calling remotableService.create()");
                
                // Both "0" and the two-character string of two double quotes are replaced by an
                // empty string before the call. For example, arg1 = "0" reaches create as "".
                if (arg1.CompareTo("0") == 0 || arg1.CompareTo("\"\"") == 0)  // Map an invalid path to a default value
                    arg1 = "";

                // The service returns the handle through element 0 of a ref int array, so a
                // one-element array is passed and read back.
                this.remoteableService.create(arg1, ref arg2Array, arg3, arg4);
                
                // Runs only if create did not throw; otherwise the caller's arg2 is left as it
                // was.
                arg2 = arg2Array[0];
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                // Only PointOfServiceException is caught, so other exceptions reach the COM
                // caller.
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "Create", "POSException calling remotableService.create(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }

            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Create", "(" + arg1 + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ") - returning " + i);
            return (i);
        }


        /// <summary>
        /// Also used by SetPropertyNumber as a probe before changing BinaryConversion, so any codes
        /// it sets there are overwritten by that caller.
        /// </summary>
        public int CheckHealth(int arg1)
        {
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CheckHealth", "(" + arg1.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "checkHealth(arg1)", "Calling remotableService.checkHealth(arg1)");
                // arg1 selects the level of the health check and is passed unchanged; the result
                // text is read later through GetPropertyString's CheckHealthText.
                this.remoteableService.checkHealth(arg1);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "checkHealth(arg1)", "POSException calling remotableService.checkHealth(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "checkHealth(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CheckHealth", "(" + arg1.ToString() + ") - Returning " + i);
            return (i);
        }


        public int FindByIndex(int arg1, ref String arg2)
        {
            // The entry trace calls arg2.ToString unconditionally and logs whatever value the
            // caller passed in.
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FindByIndex", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "findByIndex(arg1, arg2)", "Calling remotableService.findByIndex(arg1, arg2)");
                // The caller's arg2 goes in as element 0 of the array; the service writes the file
                // name back into that element.
                String[] arg2Array = new String[] { arg2 };
                this.remoteableService.findByIndex(arg1, ref arg2Array);
                // The returned name is turned into bytes with Encoding.Default and then encoded
                // for the client. If findByIndex throws, arg2 keeps its input value.
                arg2 = this.binaryConverter.Encode(System.Text.Encoding.Default.GetBytes(arg2Array[0]));
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "findByIndex(arg1, arg2)", "POSException calling remotableService.findByIndex(arg1, arg2), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "findByIndex(arg1, arg2)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "FindByIndex", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + i);
            return (i);
        }


        /// <summary>
        /// Starts a remote transaction. Later writes may then be committed or rolled back through
        /// CommitTrans or Rollback.
        /// </summary>
        public int BeginTrans()
        {
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "BeginTrans", "() - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "beginTrans()", "Calling remotableService.beginTrans()");
                // Takes no arguments; success is shown only by OPOS_SUCCESS being returned.
                this.remoteableService.beginTrans();
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "beginTrans()", "POSException calling remotableService.beginTrans(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "beginTrans()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "BeginTrans", "() - Returning " + i);
            return (i);
        }


        /// <summary>
        /// Claims a totals file on the service. Both arguments are passed through unchanged.
        /// </summary>
        public int ClaimFile(int arg1, int arg2)
        {
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClaimFile", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "claimFile(arg1, arg2)", "Calling remotableService.claimFile(arg1, arg2)");
                // Errors are mapped as in the other file calls: service codes are kept, and
                // anything else becomes OPOS_E_FAILURE.
                this.remoteableService.claimFile(arg1, arg2);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "claimFile(arg1, arg2)", "POSException calling remotableService.claimFile(arg1, arg2), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "claimFile(arg1, arg2)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClaimFile", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + i);
            return (i);
        }


        public int Read(int arg1, ref string arg2, int arg3, int arg4)
        {
            // Reads bytes from a totals file and returns them to the client as an encoded string.
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Read", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "read(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4)", "Calling remotableService.read(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4)");
                // The buffer holds exactly arg4 bytes. For example, arg4 = 16 gives 16 bytes. A
                // negative arg4 throws here, which the general catch reports as OPOS_E_FAILURE.
                byte[] data = new byte[arg4];
                // The service fills the buffer, or replaces it through ref, with the bytes read
                // from file arg1 at offset arg3.
                this.remoteableService.read(arg1, ref data, arg3, arg4);
                // The bytes go back to the client as the string produced by Encode. On failure
                // arg2 keeps its input value.
                arg2 = this.binaryConverter.Encode(data);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "read(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4)", "POSException calling remotableService.read(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "read(arg1, binaryConverter.DecodeToBinary(arg2), arg3, arg4)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Read", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ", " + arg4.ToString() + ") - Returning " + i);
            return (i);
        }


        /// <summary>
        /// The result is carried back in arg2 through a one-element array, in the same way as the
        /// other ref outputs.
        /// </summary>
        public int CompareFirmwareVersion(String arg1, ref int arg2)
        {
            // The array starts with the caller's value, so a failed call leaves arg2 as it was
            // unless the service wrote to the element before throwing.
            int[] arg2Array = new int[] { arg2 };
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "Calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)");
                // The firmware file name is decoded before the call; the service writes the
                // comparison result into arg2Array[0].
                this.remoteableService.compareFirmwareVersion(this.binaryConverter.DecodeToString(arg1), ref arg2Array);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "POSException calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            // Copied back whether or not the call succeeded.
            arg2 = arg2Array[0];
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + i);
            return (i);
        }


        /// <summary>
        /// Releases the device claim. Only PointOfServiceException is caught, so other failures
        /// propagate to the caller.
        /// </summary>
        public int ReleaseDevice()
        {
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice", "() - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice", "Calling remotableService.release()");
                // Corresponds to ClaimDevice's claim; no local state changes.
                this.remoteableService.release();
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ReleaseDevice", "POSException calling remotableService.release(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }

            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ReleaseDevice", "() - returning " + i);
            return (i);
        }


        /// <summary>
        /// Fills an area of the totals file with a single byte value. Only PointOfServiceException
        /// is caught.
        /// </summary>
        public int SetAll(int arg1, int arg2)
        {
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetAll", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");

            int resultValue = OPOSConstants.OPOS_SUCCESS;
            clearErrorCodes();
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetAll", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");
            // Call the method
            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "setAll", "Calling remotableService.setAll()");
                // arg2 is cast to byte in an unchecked context, so only its low 8 bits reach the
                // service. For example, 300 arrives as 44.
                this.remoteableService.setAll(arg1, (byte)arg2);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                resultValue = e.ErrorCode;
                this.resultCode = resultValue;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "setAll", "POSException calling remotableService.setall(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }

            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetAll", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - returning " + resultValue);
            return (resultValue);
        }


        /// <summary>
        /// Deletes a totals file by name, after the same name mapping that Create applies.
        /// </summary>
        public int Delete(String arg1)
        {
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Delete", " - Entry");
            // Call the method
            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Delete", "Calling remotableService.delete()");
                
                // Maps "0" and the string of two double quotes to an empty name before deleting,
                // exactly as in Create.
                if (arg1.CompareTo("0") == 0 || arg1.CompareTo("\"\"") == 0)  // Map an invalid path to a default value
                    arg1 = "";

                this.remoteableService.delete(arg1);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "Delete", "POSException calling remotableService.delete(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }

            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Delete", "(" + arg1 + ") - returning " + i);
            return (i);
        }


        public int UpdateStatistics(String arg1)
        {
            // Sends a statistics update string to the service after decoding it.
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "UpdateStatistics", "(" + arg1.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "updateStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1))");
                // The decoded string goes to the service unchanged.
                this.remoteableService.updateStatistics(this.binaryConverter.DecodeToString(arg1));
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "UpdateStatistics", "(" + arg1.ToString() + ") - Returning " + i);
            return (i);
        }


        /// <summary>
        /// Passes a vendor command through to the service, with a numeric and a string argument
        /// that the service can change.
        /// </summary>
        public int DirectIO(int Command, ref int Data, ref String directIOString)
        {
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIO", "DirectIO entry - directIOString = " + directIOString);
            // Data travels through element 0 of a one-element array so the service can change it
            // by reference.
            int[] dataArray = new int[] { Data };
            

            // Decoding happens before the try block, so an exception from the converter is not
            // caught here.
            Object decodedString = this.binaryConverter.DecodeToString(directIOString);
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "directIO(Command, ref dataArray, ref decodedString)", "Calling remotableService.directIO(Command, ref dataArray, ref decodedString)");
                // decodedString is passed by ref and may be replaced by the service's reply,
                // including with null.
                this.remoteableService.directIO(Command, ref dataArray, ref decodedString);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "POSException calling remotableService.directIO(Command, ref dataArray, ref decodedString), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            // A null reply comes back to the client as a null string and is not encoded.
            if (decodedString == null)
            {
                directIOString = null;
            }
            else
            {
                // A non-null reply is cast to string, turned into bytes with Encoding.Default and
                // encoded for the client.
                String strData = (String)decodedString;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString BEFORE binaryConverter.Encode=" + strData);
                byte[] buf = System.Text.Encoding.Default.GetBytes(strData);
                directIOString = this.binaryConverter.Encode(buf);
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString AFTER binaryConverter.Encode=" + directIOString);
            }
            // Copied back even after a failed call, so Data holds whatever the array held at that
            // point.
            Data = dataArray[0];
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "Data=" + Data);

            return (i);
        }
        /// <summary>
        /// Asks the service to recompute a file's validation data. Errors are mapped as in
        /// ValidateData.
        /// </summary>
        public int RecalculateValidationData(int arg1)
        {
            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RecalculateValidationData", "(" + arg1.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "recalculateValidationData(arg1)", "Calling remotableService.recalculateValidationData(arg1)");
                // arg1 is passed through unchanged.
                this.remoteableService.recalculateValidationData(arg1);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "recalculateValidationData(arg1)", "POSException calling remotableService.recalculateValidationData(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (System.Exception e)
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "recalculateValidationData(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                i = OPOSErrorCodes.OPOS_E_FAILURE;
                this.resultCode = i;
            }

            this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "RecalculateValidationData", "(" + arg1.ToString() + ") - Returning " + i);
            return (i);
        }


        /// <summary>
        /// Claims the device for this session and waits up to timeout, as the service interprets
        /// it.
        /// </summary>
        public int ClaimDevice(int timeout)
        {
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClaimDevice", "(" + timeout.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            clearErrorCodes();
            // Call the method

            try
            {
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClaimDevice", "Calling remotableService.claim()");
                // Only PointOfServiceException is caught below, so other exceptions reach the
                // caller.
                this.remoteableService.claim(timeout);
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "ClaimDevice", "POSException calling remotableService.claim(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }

            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "ClaimDevice", "(" + timeout.ToString() + ") - returning " + i);
            return (i);
        }


        /// <summary>
        /// Looks up a file by name and returns its handle in arg2 and its size in arg3. If the call
        /// throws, both keep their input values.
        /// </summary>
        public int Find(String arg1, ref Int32 arg2, ref Int32 arg3)
        {
            clearErrorCodes();
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Find", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ") - Entry");
            int i = OPOSConstants.OPOS_SUCCESS;

            try
            {
                // Both outputs start at 0 in their one-element arrays; the input values of arg2
                // and arg3 are not sent to the service.
                int[] arg2Array = new int[] { 0 };
                int[] arg3Array = new int[] { 0 };
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Find", "Calling remotableService.find()");
                // The service writes into element 0 of each array, and both are copied back only
                // if no exception was raised.
                remoteableService.find(arg1, ref arg2Array, ref arg3Array);
                arg2 = arg2Array[0];
                arg3 = arg3Array[0];
            }
            catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
            {
                i = e.ErrorCode;
                this.resultCode = i;
                this.resultCodeExtended = e.ErrorCodeExtended;
                if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "Find", "POSException calling remotableService.find(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }

            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "Find", "(" + arg1.ToString() + ", " + arg2.ToString() + ", " + arg3.ToString() + ") - returning " + i);
            return (i);
        }

        /// <summary>
        /// Freeze request made through the control-object interface. It always returns OPOS_SUCCESS
        /// and does not clear the error codes.
        /// </summary>
        public int COFreezeEvents(bool Freeze)
        {
            if (this.traceLogger.isActive()) this.traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", "(" + Freeze.ToString() + ")");

            this.coFreezeEvents = Freeze;
            // Events stay frozen if either side asked for it. For example, coFreezeEvents true
            // with freezeEvents false sets the remote FreezeEvents to true.
            remoteableService.FreezeEvents = this.coFreezeEvents || this.freezeEvents;

            if (this.traceLogger.isActive()) this.traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", $"opened = {opened}");
            return (OPOSConstants.OPOS_SUCCESS);
        }

        /// <summary>
        /// Reports the outcome stored by the last OpenService: OPOS_SUCCESS, or 450 after a
        /// failure.
        /// </summary>
        public int GetOpenResult()
        {
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetOpenResult", "Returning = " + this.openResult);
            return this.openResult;
        }

        /// <summary>
        /// Resets both stored codes to OPOS_SUCCESS. Most calls run it first, so the codes describe
        /// only the latest call.
        /// </summary>
        private void clearErrorCodes()
        {
            this.resultCode = OPOSErrorCodes.OPOS_SUCCESS;
            this.resultCodeExtended = this.resultCode;
        }

        /// <summary>
        /// Returns a numeric property by index, reading most values live from the remote service.
        /// </summary>
        public int GetPropertyNumber(int PropIndex)
        {
            // Reading ResultCode or ResultCodeExtended leaves the stored codes in place, so the
            // client can inspect the previous call; any other index clears them first.
            if ((PropIndex != (int)OPOS_HardTotals.PIDX_ResultCode) && (PropIndex != (int)OPOS_HardTotals.PIDX_ResultCodeExtended))
                clearErrorCodes();
            // Casting an unknown index to the enum just prints the number, so the trace works for
            // any value.
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyNumber", "(" + PropIndex.ToString() + " - " + ((OPOS_HardTotals)PropIndex).ToString() + ") - Entry");
            switch (PropIndex)
            {
                case (int)OPOS_HardTotals.PIDX_ResultCode:
                    {
                        // Returned without a remote call, reflecting the last call's outcome.
                        return this.resultCode;
                    }
                case (int)OPOS_HardTotals.PIDX_ResultCodeExtended:
                    {
                        return this.resultCodeExtended;
                    }
                case (int)OPOS_HardTotals.PIDX_BinaryConversion:
                    {
                        // Read from the local converter, not from the service; SetPropertyNumber
                        // changes it.
                        return (int)this.binaryConverter.BinaryConversion;
                    }
                case (int)OPOS_HardTotals.PIDX_FreezeEvents:
                    {
                        try
                        {
                            // Boolean properties are mapped to 1 for true and 0 for false.
                            return (this.remoteableService.FreezeEvents == true) ? 1 : 0;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "FreezeEvents", "POSException calling remotableService.FreezeEvents(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        // After a service error the code leaves the switch, and the method returns
                        // OPOS_FALSE with the error stored in resultCode.
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_FreeData:
                    {
                        try
                        {
                            // Integer properties such as FreeData are returned as the service
                            // gives them.
                            return this.remoteableService.FreeData;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "FreeData", "POSException calling remotableService.FreeData(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_TransactionInProgress:
                    {
                        try
                        {
                            return (this.remoteableService.TransactionInProgress == true) ? 1 : 0;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "TransactionInProgress", "POSException calling remotableService.TransactionInProgress(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_Claimed:
                    {
                        try
                        {
                            return (this.remoteableService.Claimed == true) ? 1 : 0;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "Claimed", "POSException calling remotableService.Claimed(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_NumberOfFiles:
                    {
                        try
                        {
                            return this.remoteableService.NumberOfFiles;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "NumberOfFiles", "POSException calling remotableService.NumberOfFiles(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_DeviceEnabled:
                    {
                        try
                        {
                            return (this.remoteableService.DeviceEnabled == true) ? 1 : 0;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_TotalsSize:
                    {
                        try
                        {
                            // TotalsSize is passed through like the other integer properties.
                            return this.remoteableService.TotalsSize;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "TotalsSize", "POSException calling remotableService.TotalsSize(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_CapSingleFile:
                    {
                        try
                        {
                            return (this.remoteableService.CapSingleFile == true) ? 1 : 0;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CapSingleFile", "POSException calling remotableService.CapSingleFile(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_CapCompareFirmwareVersion:
                    {
                        try
                        {
                            return (this.remoteableService.CapCompareFirmwareVersion == true) ? 1 : 0;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CapCompareFirmwareVersion", "POSException calling remotableService.CapCompareFirmwareVersion(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_CapUpdateStatistics:
                    {
                        try
                        {
                            return (this.remoteableService.CapUpdateStatistics == true) ? 1 : 0;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CapUpdateStatistics", "POSException calling remotableService.CapUpdateStatistics(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_State:
                    {
                        try
                        {
                            // The device state comes straight from the service.
                            return this.remoteableService.State;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "State", "POSException calling remotableService.State(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_CapErrorDetection:
                    {
                        try
                        {
                            return (this.remoteableService.CapErrorDetection == true) ? 1 : 0;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CapErrorDetection", "POSException calling remotableService.CapErrorDetection(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_PowerNotify:
                    {
                        try
                        {
                            return this.remoteableService.PowerNotify;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_DeviceServiceVersion:
                    {
                        try
                        {
                            // The service's version number is returned unchanged.
                            return this.remoteableService.DeviceServiceVersion;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "DeviceServiceVersion", "POSException calling remotableService.DeviceServiceVersion(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_CapTransactions:
                    {
                        try
                        {
                            return (this.remoteableService.CapTransactions == true) ? 1 : 0;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CapTransactions", "POSException calling remotableService.CapTransactions(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_CapUpdateFirmware:
                    {
                        try
                        {
                            return (this.remoteableService.CapUpdateFirmware == true) ? 1 : 0;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CapUpdateFirmware", "POSException calling remotableService.CapUpdateFirmware(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_CapPowerReporting:
                    {
                        try
                        {
                            return this.remoteableService.CapPowerReporting;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CapPowerReporting", "POSException calling remotableService.CapPowerReporting(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_PowerState:
                    {
                        try
                        {
                            return this.remoteableService.PowerState;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PowerState", "POSException calling remotableService.PowerState(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_CapStatisticsReporting:
                    {
                        try
                        {
                            return (this.remoteableService.CapStatisticsReporting == true) ? 1 : 0;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CapStatisticsReporting", "POSException calling remotableService.CapStatisticsReporting(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        break;
                    }
                // An unknown index marks the call as OPOS_E_ILLEGAL and returns OPOS_FALSE without
                // contacting the service.
                default:
                    {
                        this.resultCode = OPOSErrorCodes.OPOS_E_ILLEGAL;
                        return OPOSConstants.OPOS_FALSE;
                    }
            }
            // Reached only through a break after a caught service exception.
            return OPOSConstants.OPOS_FALSE;
        }


        /// <summary>
        /// Sets a writable numeric property. Failures are reported only through resultCode and
        /// resultCodeExtended, since the method returns nothing.
        /// </summary>
        public void SetPropertyNumber(int PropIndex, int Number)
        {
            clearErrorCodes();
            int i;
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex.ToString() + " - " + ((OPOS_HardTotals)PropIndex).ToString() + ", " +  Number.ToString() + ") - Entry");
            switch (PropIndex)
            {
                // A change of BinaryConversion is first checked with an internal CheckHealth call.
                case (int)OPOS_HardTotals.PIDX_BinaryConversion:
                    {
                        try
                        {
                            // CheckHealth clears and sets the stored codes itself; the branches
                            // below then overwrite them.
                            i = this.CheckHealth(OPOSConstants.OPOS_CH_INTERNAL);
                            // The change is accepted when the health check succeeds, or fails only
                            // because the device is claimed or disabled; for example, a result of
                            // OPOS_E_CLAIMED still lets the new value through.
                            if ((i == OPOSErrorCodes.OPOS_SUCCESS) || (i == OPOSErrorCodes.OPOS_E_CLAIMED) || (i == OPOSErrorCodes.OPOS_E_DISABLED))
                            {
                                this.resultCode = OPOSErrorCodes.OPOS_SUCCESS;
                                this.resultCodeExtended = OPOSErrorCodes.OPOS_SUCCESS;
                                // The number is cast straight to the enum, and the converter's
                                // setter decides whether the value is acceptable.
                                this.binaryConverter.BinaryConversion = (OPOS_BinaryConversion)Number;
                            }
                            else
                            {
                                // Any other health result is stored as the error, and the
                                // conversion setting stays unchanged.
                                this.resultCode = i;
                            }
                        }
                        catch (BinaryConverterException e)
                        {
                            // Raised by the converter's setter when it rejects the value.
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "SetPropertyNumber", "BinaryConverterException, resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_FreezeEvents:
                    {
                        // Any nonzero number freezes events; only OPOS_FALSE unfreezes them.
                        if (Number != OPOSConstants.OPOS_FALSE)
                        {
                            this.freezeEvents = true;
                        }
                        else
                        {
                            this.freezeEvents = false;
                        }
                        // Writes the application's flag alone to the service; there is no try
                        // block, so an exception here reaches the caller.
                        remoteableService.FreezeEvents = this.freezeEvents;
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_DeviceEnabled:
                    {
                        try
                        {
                            // Nonzero enables the device and OPOS_FALSE disables it, mirroring the
                            // FreezeEvents case.
                            if (Number != OPOSConstants.OPOS_FALSE)
                            {
                                this.remoteableService.DeviceEnabled = true;
                            }
                            else
                            {
                                this.remoteableService.DeviceEnabled = false;
                            }
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                        break;
                    }
                case (int)OPOS_HardTotals.PIDX_PowerNotify:
                    {
                        try
                        {
                            // The number is passed through unchanged for the service to interpret.
                            this.remoteableService.PowerNotify = Number;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                        }
                        break;
                    }
                default:
                    {
                        // Every other index, including read-only ones, is marked OPOS_E_ILLEGAL.
                        this.resultCode = OPOSErrorCodes.OPOS_E_ILLEGAL;
                        break;
                    }
            }
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex.ToString() + " - " + ((OPOS_HardTotals)PropIndex).ToString() + ", " + Number.ToString() + ") - Exit");
        }


        /// <summary>
        /// Returns a string property read from the service, or "[Error]" with resultCode set when
        /// the read fails or the index is not one of the four supported.
        /// </summary>
        public String GetPropertyString(int PropIndex)
        {
            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "(" + PropIndex.ToString() + " - " + ((OPOS_HardTotals)PropIndex).ToString() + ") - Entry");
            String PropString;
            StringBuilder buffer = new StringBuilder();
            switch (PropIndex)
            {
                case (int)OPOS_HardTotals.PIDX_DeviceServiceDescription:
                    {
                        // Each supported case clears the codes before reading, so a successful
                        // read reports OPOS_SUCCESS.
                        clearErrorCodes();
                        try
                        {
                            PropString = this.remoteableService.DeviceServiceDescription;
                            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "String = " + PropString);
                            return PropString;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "DeviceServiceDescription", "POSException calling remotableService.DeviceServiceDescription(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        // Reached only after a caught service exception, whose codes are now
                        // stored.
                        return "[Error]";
                    }
                case (int)OPOS_HardTotals.PIDX_CheckHealthText:
                    {
                        clearErrorCodes();
                        try
                        {
                            // The text of the most recent CheckHealth on the service.
                            PropString = this.remoteableService.CheckHealthText;
                            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "String = " + PropString);
                            return PropString;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "CheckHealthText", "POSException calling remotableService.CheckHealthText(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        return "[Error]";
                    }
                case (int)OPOS_HardTotals.PIDX_PhysicalDeviceDescription:
                    {
                        clearErrorCodes();
                        try
                        {
                            PropString = this.remoteableService.PhysicalDeviceDescription;
                            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "String = " + PropString);
                            return PropString;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PhysicalDeviceDescription", "POSException calling remotableService.PhysicalDeviceDescription(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        return "[Error]";
                    }
                case (int)OPOS_HardTotals.PIDX_PhysicalDeviceName:
                    {
                        clearErrorCodes();
                        try
                        {
                            PropString = this.remoteableService.PhysicalDeviceName;
                            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "GetPropertyString", "String = " + PropString);
                            return PropString;
                        }
                        catch (ibm.pos.serviceobjects.exceptions.PointOfServiceException e)
                        {
                            if (this.traceLogger.isActive()) this.traceLogger.Write(System.Diagnostics.TraceLevel.Error, "PhysicalDeviceName", "POSException calling remotableService.PhysicalDeviceName(), ErrorCode = " + e.ErrorCode + " ErrorCodeExtended = " + e.ErrorCodeExtended);
                            this.resultCode = e.ErrorCode;
                            this.resultCodeExtended = e.ErrorCodeExtended;
                        }
                        return "[Error]";
                    }
                default:
                    {
                        // Unlike the supported cases, this path does not clear the codes first, so
                        // resultCodeExtended keeps its earlier value.
                        this.resultCode = OPOSErrorCodes.OPOS_E_ILLEGAL;
                        return "[Error]";
                    }
            }
        }


        /// <summary>
        /// Every call is refused: the codes are cleared and resultCode is set to OPOS_E_ILLEGAL, so
        /// resultCodeExtended reads OPOS_SUCCESS afterwards.
        /// </summary>
        public void SetPropertyString(int PropIndex, String String)
        {
            clearErrorCodes();
            // no properties are settable - Here just for consistency
            this.resultCode = OPOSErrorCodes.OPOS_E_ILLEGAL;
        }
    }
}
