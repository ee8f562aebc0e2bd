/*
 * Exposes a fiscal printer to COM callers by forwarding each call over .NET Remoting to a
 * FiscalPrinter service object and turning the outcome into an integer result code. The
 * constructor picks an IPC channel when the runtime has one and AIP_OPOS_FORCE_TCP is not ON, and
 * otherwise a loopback TCP channel. It registers that channel, creates the remote service, and
 * hooks the service's status, DirectIO, error and output-complete events through wrapper objects.
 * OpenService stores the COM callback object used by every event, sets the trace and converter
 * device name, and marks the device opened for the finalizer. Each device method clears the stored
 * codes, decodes string arguments with binaryConverter, scales decimal amounts by 10000 into
 * longs, and maps a PointOfServiceException to its codes. Status, DirectIO and output-complete
 * events are numbered and queued for the COM object, while errors are delivered at once so the
 * callee's response can go back to the service.
 */
namespace COMProxy
{
    using System;
    using System.Security;
    using System.Diagnostics;
    using ibm.pos.serviceobjects;
    using ibm.pos.serviceobjects.exceptions;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.Remoting;
    using System.Runtime.Remoting.Channels;
    using System.Runtime.Remoting.Channels.Tcp;
    using System.Runtime.Remoting.Lifetime;
    using System.Runtime.Serialization.Formatters;
    using ibm.pos.serviceobjects.events;
    using ibm.pos.serviceobjects.constants;
    
    [ProgId("IBM.SDIFiscalPrinterSO")]
    public partial class FiscalPrinterSO : IFiscalPrinter
    {
        /// COM wrapper Event Handler
        private Object coInterface = null;

        /// POS Remotable Fiscal Printer Service object that this Wrapper uses
        private FiscalPrinter remoteableService;
        /// <summary>
        /// Result code of the most recent call. clearErrorCodes sets it to 0 on entry, and a
        /// PointOfServiceException sets it to that exception's ErrorCode. Most methods set it to
        /// OPOS_E_FAILURE on any other exception. RetrieveStatistics also passes it by ref, so the
        /// service can write it directly.
        /// </summary>
        private int resultCode = 0;
        /// <summary>
        /// Extended code paired with resultCode. It is set only from
        /// PointOfServiceException.ErrorCodeExtended or by the service through RetrieveStatistics.
        /// After a general exception it therefore keeps the 0 written by clearErrorCodes at the
        /// start of the call.
        /// </summary>
        private int resultCodeExtended = 0;

        // used by open to indicate what happened since
        // method in base class cannot release control until open is done
        private int openResult = 0;

        /** Used to handle binary data encoding (eg ESC data) */
        private BinaryConverter binaryConverter;

        /** Sponsor acts as signaller for Remoting lifetime */
        private ClientSponsor sponsor;

        /** Used to flag initial events from remote service that need to be ignored */
        private bool coFreezeEvents = false;
        /// <summary>
        /// Second freeze flag. COFreezeEvents ORs it with coFreezeEvents when it sets the service's
        /// FreezeEvents, so while this is true events stay frozen even if the COM side passes
        /// false.
        /// </summary>
        private bool freezeEvents = false;

        // Used to flag if the device is opened or not
        private bool opened = false;

        // Trace logging
        private TraceLogger traceLogger;

        // IPC and Tcp Channels
        private IChannel theChannel;

        // For AIP_OPOS_FORCE_TCP variable
        private Process OPOSAppProcess;

        // Event Wrappers
        private StatusUpdateEventWrapper statusUpdateEventWrapper = null;
        /// <summary>
        /// Each wrapper sits between one remote event and one local handler. The constructor
        /// subscribes the wrapper's LocallyHandle method to the service event and adds the matching
        /// on... method of this class to the wrapper's Local delegate.
        /// </summary>
        private DirectIOEventWrapper directIOEventWrapper = null;
        private ErrorEventWrapper errorEventWrapper = null;
        private OutputCompleteEventWrapper outputCompleteEventWrapper = null;

        // Sequencing of events
        uint sequenceNumber = 0;
        /// <summary>
        /// Counter shared by onStatusUpdate, onDirectIO and onOutputComplete. Each of them
        /// increments it before building its SendEventToMCS, so on a fresh instance the first
        /// queued event carries 1 and the second carries 2, whatever their kinds. onError does not
        /// read or change it.
        /// </summary>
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

        /** Event Dispatching Thread */
        private GenericEventsQueue eventsQueue;

        /// <summary>
        /// Builds the whole remoting link before any COM call arrives. It reads the current
        /// process, creates the binary converter, chooses and registers a channel, activates the
        /// remote FiscalPrinter at the channel's URL, sponsors its lease, and wires the four event
        /// paths. If reading the current process throws, the constructor logs and returns at that
        /// point. binaryConverter, theChannel and remoteableService then stay unset, and no channel
        /// is registered.
        /// </summary>
        public FiscalPrinterSO()
        {
            //Log using the same trace settings
            traceLogger = new TraceLogger();
            // Tracing starts with the class name and an empty device name. OpenService later
            // initialises it again with the real device class and name. ReleaseListener at the end
            // of this constructor lets go of the listener opened here.
            traceLogger.InitializeTrace("FiscalPrinter", String.Empty);
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "FiscalPrinterSO", "Remoting Started ...");

            // opened stays false until OpenService succeeds, which keeps the finalizer from
            // calling CloseService on an instance that never opened.
            opened = false;
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, ToString(), "Get Current Process:");

                // Only this process's Id is used later. OpenService passes it to
                // remoteableService.open along with the device name.
                OPOSAppProcess = Process.GetCurrentProcess();

                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, ToString(), "Current Process: " + OPOSAppProcess.Id.ToString());
            }
            catch (Exception exc)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, ToString(), "Exception: " + exc.Message);
                return;
            }

            //Create BinaryConverter to handle encoding of binary data
            binaryConverter = new BinaryConverter(traceLogger);

            //Set the enhanced level of Full for the binary formatter, so that objects such as
            //the ErrorEventArgs can be sent across
            BinaryServerFormatterSinkProvider sinkProvider = new BinaryServerFormatterSinkProvider();
            sinkProvider.TypeFilterLevel = TypeFilterLevel.Full;

            // The client sink keeps default settings. Both providers go to the channel
            // constructor: the client one handles outgoing calls to the service, and the server
            // one handles calls the service makes back into this process, such as event callbacks.
            BinaryClientFormatterSinkProvider clientSinkProvider = new BinaryClientFormatterSinkProvider();

            // One property table is shared by whichever branch runs. The IPC branch fills name,
            // portName, typeFilterLevel and authorizedGroup, and the TCP branch fills port,
            // rejectRemoteRequests, name and typeFilterLevel. The IPC branch stores the filter
            // level as the string "Full", and the TCP branch stores it as the enum value.
            System.Collections.IDictionary channelData = new System.Collections.Hashtable();

            // The chosen branch fills this single UrlAttribute, and it is later passed to
            // Activator.CreateInstance. There it makes the FiscalPrinter object be created at that
            // URL rather than inside this process.
            System.Runtime.Remoting.Activation.UrlAttribute[] attr = new System.Runtime.Remoting.Activation.UrlAttribute[1];
            // foundIPC decides the fallback. It stays false when the variable forces TCP or when
            // no IpcChannel type turns up in the scan, and in either case the TCP branch below
            // runs.
            Boolean foundIPC = false;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "FiscalPrinterSO", "Remoting is choosing channel ...");

            //Allow us to use only TCP Channel by setting a machine environment variable AIP_OPOS_FORCE_TCP to ON
            String bForceTcp = System.Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_TCP");

            // The comparison ignores case, so "on", "On" and "ON" all force TCP. An unset variable
            // gives null, which skips this branch, and any other value also leads to the IPC
            // search.
            if (bForceTcp != null && String.Compare(bForceTcp, "ON", true) == 0)
            {
                foundIPC = false;
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "FiscalPrinterSO", "AIP_OPOS_FORCE_TCP is ON");
                    Console.WriteLine("AIP_OPOS_FORCE_TCP is ON");
                }
            }
            else
            {
                // Find the IpcChannel in the System.Runtime.Remoting assembly using Reflection
                foreach (Type t in typeof(TcpChannel).Assembly.GetTypes())
                {
                    // The type is matched by simple name inside the assembly that defines
                    // TcpChannel and is then built through Activator. This code therefore names
                    // IpcChannel nowhere at compile time and falls through to TCP when no such
                    // type exists.
                    if (t.Name.Equals("IpcChannel"))
                    {
                        foundIPC = true;

                        // A random GUID is used as the port name of this client channel
                        string portString = Guid.NewGuid().ToString();

                        // The channel name is fixed. If a channel with this name is already
                        // registered in the process, registering again raises the
                        // RemotingException that the catch below logs and ignores.
                        channelData["name"] = "POSServiceChannel";
                        // Each instance gets a fresh GUID as its IPC port name, so two instances
                        // never try to listen on the same pipe name.
                        channelData["portName"] = portString;
                        channelData["typeFilterLevel"] = "Full";
                        // The authorized group comes from SID.getRegionalEveryoneFromSID and is
                        // also written to the trace below. IPC channels use this property to
                        // decide which accounts may connect to this port.
                        channelData["authorizedGroup"] = SID.getRegionalEveryoneFromSID();
                        // Activator picks the constructor by argument types: the property
                        // dictionary, then the client sink provider, then the server sink
                        // provider, in that order.
                        object[] ctorParams = { channelData, clientSinkProvider, sinkProvider };
                        theChannel = (IChannel)Activator.CreateInstance(t, ctorParams);
                        // The IPC URL targets port POSService and object IBMPOSServices, which is
                        // the same object name the TCP URL uses.
                        attr[0] = new System.Runtime.Remoting.Activation.UrlAttribute("ipc://POSService/IBMPOSServices");

                        if (traceLogger.isActive())
                            traceLogger.Write(TraceLevel.Verbose, "FiscalPrinterSO", "authorizedGroup = " + channelData["authorizedGroup"]);

                        // break ends the scan at the first type named IpcChannel, so only one
                        // channel is ever created here.
                        break;
                    }
                }
            }

            // Runs when TCP is forced or when the scan found no IpcChannel type, so theChannel and
            // attr[0] are set on every path past this block.
            if (!foundIPC)
            {
                //Fall back to Tcp Channel if IpcChannel is not available
                channelData["port"] = 0;
                channelData["rejectRemoteRequests"] = true;
                // A random channel name keeps repeated instances from colliding on name, which the
                // fixed IPC name above does not avoid.
                channelData["name"] = System.Guid.NewGuid().ToString();
                channelData["typeFilterLevel"] = TypeFilterLevel.Full;

                // The TCP channel takes the same client and server sink providers as the IPC one,
                // so the Full filter level applies to callbacks on either transport.
                theChannel = new TcpChannel(channelData, clientSinkProvider, sinkProvider);
                attr[0] = new System.Runtime.Remoting.Activation.UrlAttribute("tcp://127.0.0.1:8051/IBMPOSServices");
            }

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "FiscalPrinterSO", "IPCFound = " + foundIPC);

            try
            {
                // false means ensureSecurity is off for this channel. Registration comes before
                // activation below, because the activation request has to travel over a registered
                // channel that handles the URL's scheme.
                ChannelServices.RegisterChannel(theChannel, false);
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "FiscalPrinterSO", "Channel " + theChannel.ChannelName + " has been registered");
            }
            catch (RemotingException)
            {
                // An already registered channel is not treated as an error. The constructor logs
                // it and goes on to activation using whatever channel is registered under that
                // name.
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "FiscalPrinterSO", "Channel " + theChannel.ChannelName + " was already registered");
            }

            //Create the remote activated Fiscal Printer service and sponsor its lifetime
            Type tyServe = typeof(FiscalPrinter);
            // The assembly's display name and the type's full name tell Activator which type to
            // create. Together with the UrlAttribute, the call returns a handle to a remote object
            // instead of building a local one.
            Assembly AssemblySource = Assembly.GetAssembly(tyServe);
            ObjectHandle oh = (ObjectHandle)Activator.CreateInstance(AssemblySource.ToString(), tyServe.ToString(), attr);
            // Unwrap yields the proxy. Every remoteableService call after this goes over the
            // channel and can fail with remoting exceptions as well as PointOfServiceException,
            // which is why most methods keep a general catch.
            this.remoteableService = (FiscalPrinter)oh.Unwrap();
            // The sponsor renews the remote object's lease by one second each time the lease
            // manager asks. Registering the proxy with it keeps the service alive for as long as
            // the sponsor stays registered and reachable.
            sponsor = new ClientSponsor(TimeSpan.FromSeconds(1));
            sponsor.Register((MarshalByRefObject)(this.remoteableService));

            /// Create Event Wrappers
            statusUpdateEventWrapper = new StatusUpdateEventWrapper();
            // Each event path is wired in two steps. The local handler goes onto the wrapper's
            // delegate, then the wrapper's handler goes onto the remote service's event, so a
            // status update raised remotely reaches onStatusUpdate through the wrapper.
            statusUpdateEventWrapper.LocalStatusUpdateDelegate += new StatusUpdateEvent(this.onStatusUpdate);
            this.remoteableService.statusUpdateEvents += new StatusUpdateEvent(this.statusUpdateEventWrapper.LocallyHandleStatusUpdate);

            directIOEventWrapper = new DirectIOEventWrapper();
            directIOEventWrapper.LocalDirectIODelegate += new DirectIOEvent(this.onDirectIO);
            this.remoteableService.directIOEvents += new DirectIOEvent(this.directIOEventWrapper.LocallyHandleDirectIO);

            errorEventWrapper = new ErrorEventWrapper();
            errorEventWrapper.LocalErrorDelegate += new ErrorEvent(this.onError);
            // Errors follow the same two-step route but end in onError, which answers the service
            // synchronously instead of queueing.
            this.remoteableService.errorEvents += new ErrorEvent(this.errorEventWrapper.LocallyHandleError);

            outputCompleteEventWrapper = new OutputCompleteEventWrapper();
            outputCompleteEventWrapper.LocalOutputCompleteDelegate += new OutputCompleteEvent(this.onOutputComplete);
            this.remoteableService.outputCompleteEvents += new OutputCompleteEvent(this.outputCompleteEventWrapper.LocallyHandleOutputComplete);

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "FiscalPrinterSO", "Remoting completed.");
            traceLogger.ReleaseListener(); // clear since remoting doesn't automatically call dispose on the logger
        }

        // Make sure service is released on MCS crash
        ~FiscalPrinterSO()
        {
            // CloseService runs only for an instance whose OpenService succeeded. Any exception it
            // throws is swallowed, because an exception escaping a finalizer would end the
            // process.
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

        // methods event handlers for remote events
        private void onStatusUpdate(Object o, StatusUpdateEventArgs arg)
        {
            // Handles a status update from the remote service. The status is the one argument; the
            // shared counter is incremented, and a SendEventToMCS naming SOStatusUpdate, with
            // coInterface as target, is added to the queue.
            object[] param = new Object[1];

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", " - Entry");

            param[0] = arg.Status;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", "Status = " + param[0]);

            //Enqueue Event request
            SequenceNumber++;
            // The queue is created lazily on the first status, DirectIO or output-complete event,
            // and all three handlers share this one instance.
            if (eventsQueue == null)
                eventsQueue = new GenericEventsQueue();
            eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SOStatusUpdate", coInterface, param));

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", " - Exit");
        }

        /// <summary>
        /// Builds the three DirectIO arguments: event number, data, and the blob as an encoded
        /// string. The event is then numbered and queued under the name SODirectIO, in the same way
        /// as a status update.
        /// </summary>
        private void onDirectIO(Object o, DirectIOEventArgs arg)
        {
            object[] param = new Object[3];

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onDirectIO", " - Entry");

            param[0] = arg.EventNumber;
            param[1] = arg.Data;

            // A null blob becomes an empty string rather than null, so the third argument handed
            // to the COM side is a string in both branches.
            if (arg.Blob == null)
            {
                param[2] = String.Empty;
            }
            else
            {
                // The blob is cast to string and turned into bytes with the system's default ANSI
                // code page, then binaryConverter encodes those bytes into the string sent to COM.
                // A blob that is not a string throws InvalidCastException at the cast.
                byte[] baBlob = System.Text.Encoding.Default.GetBytes((string)arg.Blob);
                param[2] = binaryConverter.Encode(baBlob);
            }

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onDirectIO", "EventNumber = " + param[0] + ", Data = " + param[1] + ", String = " + param[2]);

            //Enqueue Event request
            SequenceNumber++;
            if (eventsQueue == null)
                eventsQueue = new GenericEventsQueue();
            eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SODirectIO", coInterface, param));

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onDirectIO", String.Format(" - Exit - Sequence:{0}", SequenceNumber));
        }

        /// <summary>
        /// Delivers an error event directly and synchronously. It calls SOError on the COM object
        /// through late binding, with all four arguments marked by-reference so the callee can
        /// change the response. The possibly changed ErrorResponse is then written to the event
        /// args and to the service, and the service is signalled that the response is set.
        /// </summary>
        private void onError(Object o, ErrorEventArgs arg)
        {
            Type t = coInterface.GetType();

            object[] param = new Object[4];
            ParameterModifier[] pm = new ParameterModifier[1];
            // One ParameterModifier covers the four arguments. Setting each index to true makes
            // InvokeMember pass them by reference, which is what lets param[3] come back holding
            // the value the COM handler chose.
            ParameterModifier p = new ParameterModifier(4);

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onError", " - Entry");

            param[0] = arg.ErrorCode;
            param[1] = arg.ErrorCodeExtended;
            param[2] = arg.ErrorLocus;
            param[3] = arg.ErrorResponse;

            pm[0] = p;
            pm[0][0] = true;
            pm[0][1] = true;
            pm[0][2] = true;
            pm[0][3] = true;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onError", "ErrorCode = " + param[0] + ", ErrorCodeExtended = " + param[1] + ", ErrorLocus = " + param[2] + ", ErrorResponse before = " + param[3]);

            // This call blocks until the COM handler returns. It gets no sequence number and does
            // not go through eventsQueue, so errors are not ordered with the queued events.
            t.InvokeMember("SOError", BindingFlags.InvokeMethod, null, coInterface, param, pm, null, null);

            // The order matters. The response is copied out of param[3] after the call and stored
            // on the service, and only then is ErrorResponseSetSignal called, so the signal
            // follows the new value. If the handler leaves the response unchanged, the original
            // value is what the service receives.
            arg.ErrorResponse = (int)param[3];
            this.remoteableService.ErrorResponse = arg.ErrorResponse;
            this.remoteableService.ErrorResponseSetSignal();

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onError", "ErrorResponse after = " + arg.ErrorResponse + " - Exit");
        }

        /// <summary>
        /// Queues an output-complete event with the output ID as its one argument under the name
        /// SOOutputComplete. It is numbered from the shared counter, so its sequence number follows
        /// the latest status or DirectIO event.
        /// </summary>
        private void onOutputComplete(Object o, OutputCompleteEventArgs arg)
        {
            object[] param = new Object[1];

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onOutputComplete", " - Entry");

            param[0] = arg.OutputID;

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onOutputComplete", "OutputID = " + param[0]);

            //Enqueue Event request
            SequenceNumber++;
            if (eventsQueue == null)
                eventsQueue = new GenericEventsQueue();
            eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SOOutputComplete", coInterface, param));

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "onOutputComplete", String.Format(" - Exit - Sequence:{0}", SequenceNumber));
        }

        /// <summary>
        /// Shows the pattern most device methods here follow: reset the codes, call the service,
        /// and turn the outcome into the return value. Success returns 0. A PointOfServiceException
        /// returns its ErrorCode and stores both codes. Any other exception returns OPOS_E_FAILURE
        /// and leaves resultCodeExtended at 0.
        /// </summary>
        public int EndFiscalReceipt(bool arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "EndFiscalReceipt", "(" + arg1.ToString() + ") - Entry");
            int rc = 0;
            // Clearing first keeps an earlier call's failure out of resultCode once this call
            // succeeds.
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "endFiscalReceipt(arg1)", "Calling remotableService.endFiscalReceipt(arg1)");
                }
                
                remoteableService.endFiscalReceipt(arg1);
            }
            catch (PointOfServiceException e)
            {
                // rc and resultCode take the same value, so the COM caller sees the code both as
                // the return value and in the stored result code.
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "endFiscalReceipt(arg1)", "POSException calling remotableService.endFiscalReceipt(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "endFiscalReceipt(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                // The general catch covers remoting, decoding and conversion failures alike. Only
                // the basic code is recorded, because these exceptions carry no extended code.
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "EndFiscalReceipt", "(" + arg1.ToString() + ") - Returning " + rc);
            return rc;
        } 
        public int PrintRecVoid(System.String arg1)
        {
            // arg1 is concatenated without ToString(), so a null arg1 is still traced here
            // before the try block.
            traceLogger.Write(TraceLevel.Verbose, "PrintRecVoid", "(" + arg1 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printRecVoid(binaryConverter.DecodeToString(arg1))", "Calling remotableService.printRecVoid(binaryConverter.DecodeToString(arg1))");
                }
                
                // DecodeToString turns the COM string into the text sent to the service. The
                // traces above log the argument before decoding, not the text actually sent.
                remoteableService.printRecVoid(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecVoid(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.printRecVoid(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecVoid(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintRecVoid", "(" + arg1 + ") - Returning " + rc);
            return rc;
        } 
        /// <summary>
        /// Forwards clearOutput with no arguments and maps the result in the same way as
        /// EndFiscalReceipt.
        /// </summary>
        public int ClearOutput()
        {
            traceLogger.Write(TraceLevel.Verbose, "ClearOutput", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "clearOutput()", "Calling remotableService.clearOutput()");
                }
                
                remoteableService.clearOutput();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "clearOutput()", "POSException calling remotableService.clearOutput(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "clearOutput()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "ClearOutput", "() - Returning " + rc);
            return rc;
        } 
        /// <summary>
        /// The date string goes through binaryConverter first, so the service receives the decoded
        /// text rather than the COM argument as given. A decoding failure lands in the general
        /// catch and returns OPOS_E_FAILURE.
        /// </summary>
        public int SetDate(string arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "SetDate", "(" + arg1.ToString() + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "setDate(binaryConverter.DecodeToString(arg1))", "Calling remotableService.setDate(binaryConverter.DecodeToString(arg1))");
                }
                
                remoteableService.setDate(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "setDate(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.setDate(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "setDate(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "SetDate", "(" + arg1.ToString() + ") - Returning " + rc);
            return rc;
        } 
        /// <summary>
        /// Forwards printDuplicateReceipt with no arguments. Success returns 0, and failures are
        /// mapped through the two catches below.
        /// </summary>
        public int PrintDuplicateReceipt()
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintDuplicateReceipt", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printDuplicateReceipt()", "Calling remotableService.printDuplicateReceipt()");
                }
                
                remoteableService.printDuplicateReceipt();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printDuplicateReceipt()", "POSException calling remotableService.printDuplicateReceipt(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printDuplicateReceipt()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintDuplicateReceipt", "() - Returning " + rc);
            return rc;
        } 
        /// <summary>
        /// arg1 and arg6 are decoded, arg3 and arg4 pass through unchanged, and arg2 and arg5 are
        /// scaled to longs before the call. The arguments are evaluated left to right, so a failure
        /// while scaling arg2 means arg6 is never decoded.
        /// </summary>
        public int PrintRecItemRefund(System.String arg1, decimal arg2, int arg3, int arg4, decimal arg5, System.String arg6)
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintRecItemRefund", "(" + arg1.ToString() + ", " +  arg2.ToString() + ", " +  arg3.ToString() + ", " +  arg4.ToString() + ", " +  arg5.ToString() + ", " +  arg6.ToString() + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printRecItemRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))", "Calling remotableService.printRecItemRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))");
                }
                
                // Both decimal amounts are scaled by 10000 and truncated toward zero into a long,
                // so 1.2345 becomes 12345 and 1.23456 also becomes 12345. A value whose scaled
                // form exceeds the long range throws an OverflowException before the remote call.
                // The general catch below absorbs it and the method returns OPOS_E_FAILURE.
                remoteableService.printRecItemRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecItemRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))", "POSException calling remotableService.printRecItemRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecItemRefund(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintRecItemRefund", "(" + arg1.ToString() + ", " +  arg2.ToString() + ", " +  arg3.ToString() + ", " +  arg4.ToString() + ", " +  arg5.ToString() + ", " +  arg6.ToString() + ") - Returning " + rc);
            return rc;
        } 
        /// <summary>
        /// Both identifiers are decoded separately, left to right, before the single remote call. A
        /// decoding failure on either one is caught by the general catch and returns OPOS_E_FAILURE
        /// without the service being called.
        /// </summary>
        public int SetPOSID(System.String arg1, System.String arg2)
        {
            traceLogger.Write(TraceLevel.Verbose, "SetPOSID", "(" + arg1.ToString() + ", " +  arg2.ToString() + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "setPOSID(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))", "Calling remotableService.setPOSID(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))");
                }
                
                remoteableService.setPOSID(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "setPOSID(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))", "POSException calling remotableService.setPOSID(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "setPOSID(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "SetPOSID", "(" + arg1.ToString() + ", " +  arg2.ToString() + ") - Returning " + rc);
            return rc;
        } 
        /// <summary>
        /// Forwards printZReport with no arguments. A PointOfServiceException from the service
        /// becomes the return value and the stored codes.
        /// </summary>
        public int PrintZReport()
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintZReport", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printZReport()", "Calling remotableService.printZReport()");
                }
                
                remoteableService.printZReport();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printZReport()", "POSException calling remotableService.printZReport(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printZReport()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintZReport", "() - Returning " + rc);
            return rc;
        } 
        /// <summary>
        /// arg1 is forwarded as given. No check is made here on its value, so the service alone
        /// decides whether it is acceptable and reports a rejection through
        /// PointOfServiceException.
        /// </summary>
        public int BeginItemList(int arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "BeginItemList", "(" + arg1.ToString() + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "beginItemList(arg1)", "Calling remotableService.beginItemList(arg1)");
                }
                
                remoteableService.beginItemList(arg1);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "beginItemList(arg1)", "POSException calling remotableService.beginItemList(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "beginItemList(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "BeginItemList", "(" + arg1.ToString() + ") - Returning " + rc);
            return rc;
        } 
        /// <summary>
        /// Forwards printPowerLossReport with no arguments and maps the outcome as the other device
        /// methods do.
        /// </summary>
        public int PrintPowerLossReport()
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintPowerLossReport", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printPowerLossReport()", "Calling remotableService.printPowerLossReport()");
                }
                
                remoteableService.printPowerLossReport();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printPowerLossReport()", "POSException calling remotableService.printPowerLossReport(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printPowerLossReport()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintPowerLossReport", "() - Returning " + rc);
            return rc;
        } 
        /// <summary>
        /// Forwards resetPrinter with no arguments. The stored codes are cleared before the call,
        /// as in every other forwarding method.
        /// </summary>
        public int ResetPrinter()
        {
            traceLogger.Write(TraceLevel.Verbose, "ResetPrinter", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "resetPrinter()", "Calling remotableService.resetPrinter()");
                }
                
                // A reset goes through the same error path as every other call. A
                // PointOfServiceException gives its error code, and any other failure OPOS_E_FAILURE.
                remoteableService.resetPrinter();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "resetPrinter()", "POSException calling remotableService.resetPrinter(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "resetPrinter()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "ResetPrinter", "() - Returning " + rc);
            return rc;
        } 
        /// <summary>
        /// Differs from the common pattern in two ways. arg1 is sent without decoding, and only
        /// PointOfServiceException is caught, so any other exception from the call reaches the COM
        /// caller instead of becoming OPOS_E_FAILURE. Its entry and exit traces are written only
        /// when tracing is active.
        /// </summary>
        public int UpdateStatistics(string arg1)
        {
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1 + ") - Entry");
            }
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "Calling remotableService.updateStatistics()");
                }
                
                remoteableService.updateStatistics(arg1);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "UpdateStatistics", "POSException calling remotableService.updateStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            if (traceLogger.isActive())
            {
                traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1 + ") - returning " + rc);
            }
            return rc;
        } 
        /// <summary>
        /// arg1 is decoded, and arg3, arg4 and the int arg6 pass through unchanged. Only arg2 and
        /// arg5 are scaled, so this differs from PrintRecItemRefund only in the last argument,
        /// which is not a string here.
        /// </summary>
        public int PrintRecVoidItem(System.String arg1, decimal arg2, int arg3, int arg4, decimal arg5, int arg6)
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintRecVoidItem", "(" + arg1.ToString() + ", " +  arg2.ToString() + ", " +  arg3.ToString() + ", " +  arg4.ToString() + ", " +  arg5.ToString() + ", " +  arg6.ToString() + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printRecVoidItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), arg6)", "Calling remotableService.printRecVoidItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), arg6)");
                }
                
                // The decimal amounts are scaled to long the same way as in PrintRecItemRefund.
                // For example, 19.99 becomes 199900, and any fraction smaller than 0.0001 is
                // dropped. An overflow here is also absorbed by the general catch, and the method
                // returns OPOS_E_FAILURE.
                remoteableService.printRecVoidItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), arg6);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecVoidItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), arg6)", "POSException calling remotableService.printRecVoidItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), arg6), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecVoidItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), arg6)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintRecVoidItem", "(" + arg1.ToString() + ", " +  arg2.ToString() + ", " +  arg3.ToString() + ", " +  arg4.ToString() + ", " +  arg5.ToString() + ", " +  arg6.ToString() + ") - Returning " + rc);
            return rc;
        } 

        /// <summary>
        /// arg1 goes to the service by reference and comes back with whatever the service writes.
        /// resultCode and resultCodeExtended are passed by ref as well, so the service fills them
        /// directly. A true result returns 0 and a false one returns the service's resultCode. Only
        /// PointOfServiceException is caught.
        /// </summary>
        public int RetrieveStatistics(ref string arg1)
        {
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(arg1) - Entry");

            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "Calling remotableService.retrieveStatistics()");
                // Example: if the service returns false and has written a nonzero code into
                // resultCode, that same code becomes rc and also stays readable in resultCode. A
                // true result leaves rc at 0, whatever the service wrote into the ref codes.
                if (!remoteableService.retrieveStatistics(ref arg1, ref resultCode, ref resultCodeExtended))
                {
                    rc = resultCode;
                }
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "RetrieveStatistics", "POSException calling remotableService.retrieveStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(" + arg1 + ") - returning " + rc);
            return rc;
        }

        /// <summary>
        /// Opens the device on the service, passing the device name and this process's Id. On
        /// success openResult becomes 0 and opened becomes true. On failure openResult becomes 450
        /// and opened keeps its previous value. The device name goes to binaryConverter in both
        /// cases.
        /// </summary>
        public int OpenService(string DeviceClass, string DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface)
        {
            // Tracing has to be initialised with the device class and name before the first isActive check
            traceLogger.InitializeTrace(DeviceClass, DeviceName);
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface + ") - Entry");

            // coInterface is stored before the open call, so any event queued or any SOError call
            // made after this point has the caller's COM object as its target.
            coInterface = COInterface;
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "OpenService", "Calling remotableService.open()");
                remoteableService.open(DeviceName, OPOSAppProcess.Id);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "OpenService", "POSException calling remotableService.open(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "OpenService", "Exception Type: " + e.GetType().ToString() + " calling remotableService.open(), msg  = " + e.Message);
                // A non-PointOfServiceException gives OPOS_E_FAILURE as the return value but
                // leaves resultCode at the 0 set by clearErrorCodes. In the device methods this
                // catch also sets resultCode.
                rc = OPOS_Constants.OPOS_E_FAILURE;
            }

            // Any nonzero rc counts as failure. Example: a PointOfServiceException with ErrorCode
            // c gives rc = c, so OpenService returns c while GetOpenResult reports 450.
            if (rc == 0)
            {
                openResult = 0;
                opened = true;
            }
            else
            {
                openResult = 450;
            }

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "OpenService", "binaryConverter.setDeviceName(" + DeviceName + ")");
            // Runs even when open failed, so the converter always gets the name the caller asked
            // for and later decoding uses it.
            binaryConverter.setDeviceName(DeviceName);

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface + ") - returning " + rc);
            return rc;
        }

        /// <summary>
        /// arg1 is set to an empty string before the call. The compiler needs this for the catch
        /// paths, and it also means a call that throws before writing arg1 hands back an empty
        /// string.
        /// </summary>
        public int GetDate(out string arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "GetDate", "(arg1) - Entry");
            arg1 = String.Empty;
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "getDate(out arg1)", "Calling remotableService.getDate(out arg1)");
                }

                remoteableService.getDate(out arg1);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "getDate(out arg1)", "POSException calling remotableService.getDate(out arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "getDate(out arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "GetDate", "(" + arg1 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// arg3 is copied back from arg3Array after both catch blocks, so it is set on every return
        /// that gets this far. If the call fails before the array is changed, the caller gets its
        /// own input value back.
        /// </summary>
        public int GetVatEntry(int arg1, int arg2, ref int arg3)
        {
            traceLogger.Write(TraceLevel.Verbose, "GetVatEntry", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Entry");
            // The service returns the rate through a one-element array
            int[] arg3Array = { arg3 };
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "getVatEntry(arg1, arg2, ref arg3Array)", "Calling remotableService.getVatEntry(arg1, arg2, ref arg3Array)");
                }

                remoteableService.getVatEntry(arg1, arg2, ref arg3Array);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "getVatEntry(arg1, arg2, ref arg3Array)", "POSException calling remotableService.getVatEntry(arg1, arg2, ref arg3Array), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "getVatEntry(arg1, arg2, ref arg3Array)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            arg3 = arg3Array[0];
            traceLogger.Write(TraceLevel.Verbose, "GetVatEntry", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// arg2 is passed by reference straight through and may be changed by the service. arg3
        /// starts as an empty string, for the same reason as in GetDate.
        /// </summary>
        public int GetData(int arg1, ref int arg2, out string arg3)
        {
            traceLogger.Write(TraceLevel.Verbose, "GetData", "(" + arg1 + ", " + arg2 + ", arg3) - Entry");
            arg3 = String.Empty;
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "getData(arg1, ref arg2, out arg3)", "Calling remotableService.getData(arg1, ref arg2, out arg3)");
                }

                remoteableService.getData(arg1, ref arg2, out arg3);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "getData(arg1, ref arg2, out arg3)", "POSException calling remotableService.getData(arg1, ref arg2, out arg3), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "getData(arg1, ref arg2, out arg3)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "GetData", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Both integer arguments pass through unchanged. arg3 receives the service's value as a
        /// string, or stays empty when the call throws first.
        /// </summary>
        public int GetTotalizer(int arg1, int arg2, out string arg3)
        {
            traceLogger.Write(TraceLevel.Verbose, "GetTotalizer", "(" + arg1 + ", " + arg2 + ", arg3) - Entry");
            arg3 = String.Empty;
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "getTotalizer(arg1, arg2, out arg3)", "Calling remotableService.getTotalizer(arg1, arg2, out arg3)");
                }

                remoteableService.getTotalizer(arg1, arg2, out arg3);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;

                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "getTotalizer(arg1, arg2, out arg3)", "POSException calling remotableService.getTotalizer(arg1, arg2, out arg3), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "getTotalizer(arg1, arg2, out arg3)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "GetTotalizer", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Forwards the timeout unchanged. Only PointOfServiceException is caught, so any other
        /// exception from claim reaches the COM caller instead of being turned into OPOS_E_FAILURE.
        /// </summary>
        public int ClaimDevice(int Timeout)
        {
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + Timeout + ") - Entry");

            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "Calling remotableService.claim()");
                remoteableService.claim(Timeout);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                if (traceLogger.isActive())
                    traceLogger.Write(TraceLevel.Error, "ClaimDevice", "POSException calling remotableService.claim(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + Timeout + ") - returning " + rc);
            return rc;
        }

        /// <summary>
        /// Records the COM-side freeze request and pushes the combined state to the service.
        /// Example: Freeze true with freezeEvents false sets the service to true, and Freeze false
        /// with freezeEvents true still leaves it true. The method returns 0 when the property set
        /// succeeds. It neither clears nor sets the stored codes and catches nothing, so a failure
        /// setting the property propagates.
        /// </summary>
        public int COFreezeEvents(bool Freeze)
        {
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", "(" + Freeze + ")");

            coFreezeEvents = Freeze;
            // Events stay frozen on the service while either this flag or freezeEvents is set
            remoteableService.FreezeEvents = coFreezeEvents || freezeEvents;

            return 0;
        }

        /// <summary>
        /// Returns the value OpenService left: 0 after a successful open, 450 after a failed one,
        /// and 0 before any open because the field starts at 0.
        /// </summary>
        public int GetOpenResult()
        {
            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "GetOpenResult", "Returning = " + openResult);
            return openResult;
        }

        /// <summary>
        /// arg1 is forwarded unchanged, and failures map through the usual two catches to the
        /// return value and stored codes.
        /// </summary>
        public int BeginFiscalDocument(int arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "BeginFiscalDocument", "(" + arg1 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "beginFiscalDocument(arg1)", "Calling remotableService.beginFiscalDocument(arg1)");
                }
                
                remoteableService.beginFiscalDocument(arg1);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "beginFiscalDocument(arg1)", "POSException calling remotableService.beginFiscalDocument(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "beginFiscalDocument(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "BeginFiscalDocument", "(" + arg1 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// arg1 is decoded, arg3 passes through, and arg2 and arg4 are scaled by 10000 with
        /// truncation toward zero. Example: -0.00005 scales to -0.5 and is sent as 0, and 2.5 is
        /// sent as 25000.
        /// </summary>
        public int PrintRecItemFuelVoid(string arg1, decimal arg2, int arg3, decimal arg4)
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintRecItemFuelVoid", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printRecItemFuelVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, (long)(arg4*10000))", "Calling remotableService.printRecItemFuelVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, (long)(arg4*10000))");
                }
                
                remoteableService.printRecItemFuelVoid(binaryConverter.DecodeToString(arg1), (long)(arg2 * 10000), arg3, (long)(arg4 * 10000));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecItemFuelVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, (long)(arg4*10000))", "POSException calling remotableService.printRecItemFuelVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, (long)(arg4*10000)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecItemFuelVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, (long)(arg4*10000))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintRecItemFuelVoid", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Example: 12.5 becomes 125000, and 0.00009 becomes 0, so any amount smaller than one
        /// ten-thousandth reaches the service as zero.
        /// </summary>
        public int PrintRecCash(decimal arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintRecCash", "(" + arg1 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printRecCash((long)(arg1*10000))", "Calling remotableService.printRecCash((long)(arg1*10000))");
                }
                
                remoteableService.printRecCash((long)(arg1 * 10000));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecCash((long)(arg1*10000))", "POSException calling remotableService.printRecCash((long)(arg1*10000)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecCash((long)(arg1*10000))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintRecCash", "(" + arg1 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// arg1 is decoded, arg3 passes through, and arg2 is scaled. Example: 7.25 is sent as
        /// 72500, and 7.25009 is also sent as 72500, because the cast drops the remaining fraction.
        /// </summary>
        public int PrintRecRefundVoid(string arg1, decimal arg2, int arg3)
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintRecRefundVoid", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printRecRefundVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3)", "Calling remotableService.printRecRefundVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3)");
                }
                
                remoteableService.printRecRefundVoid(binaryConverter.DecodeToString(arg1), (long)(arg2 * 10000), arg3);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecRefundVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3)", "POSException calling remotableService.printRecRefundVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecRefundVoid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintRecRefundVoid", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// arg1 and arg6 are decoded independently, and arg2 and arg5 are scaled. Example: a price
        /// of 3.999999 is sent as 39999 rather than rounded to 40000, because the conversion to
        /// long truncates.
        /// </summary>
        public int PrintRecItem(string arg1, decimal arg2, int arg3, int arg4, decimal arg5, string arg6)
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintRecItem", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ", " + arg5 + ", " + arg6 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printRecItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))", "Calling remotableService.printRecItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))");
                }
                
                remoteableService.printRecItem(binaryConverter.DecodeToString(arg1), (long)(arg2 * 10000), arg3, arg4, (long)(arg5 * 10000), binaryConverter.DecodeToString(arg6));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))", "POSException calling remotableService.printRecItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecItem(binaryConverter.DecodeToString(arg1), (long)(arg2*10000), arg3, arg4, (long)(arg5*10000), binaryConverter.DecodeToString(arg6))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintRecItem", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ", " + arg5 + ", " + arg6 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Only arg2 is decoded and only arg3 is scaled; arg1 and arg4 pass through as given.
        /// Example: an amount of 0.5 is sent as 5000.
        /// </summary>
        public int PrintRecItemAdjustmentVoid(int arg1, string arg2, decimal arg3, int arg4)
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintRecItemAdjustmentVoid", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printRecItemAdjustmentVoid(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000), arg4)", "Calling remotableService.printRecItemAdjustmentVoid(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000), arg4)");
                }
                
                remoteableService.printRecItemAdjustmentVoid(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3 * 10000), arg4);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecItemAdjustmentVoid(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000), arg4)", "POSException calling remotableService.printRecItemAdjustmentVoid(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000), arg4), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecItemAdjustmentVoid(arg1, binaryConverter.DecodeToString(arg2), (long)(arg3*10000), arg4)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintRecItemAdjustmentVoid", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Forwards beginTraining with no arguments. Success returns 0, and failures map to the
        /// return value and stored codes.
        /// </summary>
        public int BeginTraining()
        {
            traceLogger.Write(TraceLevel.Verbose, "BeginTraining", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "beginTraining()", "Calling remotableService.beginTraining()");
                }
                
                remoteableService.beginTraining();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "beginTraining()", "POSException calling remotableService.beginTraining(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "beginTraining()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "BeginTraining", "() - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// The tax ID string is decoded before it is sent, so the service receives the converter's
        /// output rather than the raw COM argument.
        /// </summary>
        public int PrintRecTaxID(string arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintRecTaxID", "(" + arg1 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printRecTaxID(binaryConverter.DecodeToString(arg1))", "Calling remotableService.printRecTaxID(binaryConverter.DecodeToString(arg1))");
                }
                
                remoteableService.printRecTaxID(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecTaxID(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.printRecTaxID(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecTaxID(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintRecTaxID", "(" + arg1 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// arg1 is passed as given. Whatever outcome the service reports through a
        /// PointOfServiceException becomes the return value and the stored codes.
        /// </summary>
        public int CheckHealth(int arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "checkHealth(arg1)", "Calling remotableService.checkHealth(arg1)");
                }
                
                remoteableService.checkHealth(arg1);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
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
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Forwards beginNonFiscal with no arguments and maps the outcome like the other device
        /// methods.
        /// </summary>
        public int BeginNonFiscal()
        {
            traceLogger.Write(TraceLevel.Verbose, "BeginNonFiscal", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "beginNonFiscal()", "Calling remotableService.beginNonFiscal()");
                }
                
                remoteableService.beginNonFiscal();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "beginNonFiscal()", "POSException calling remotableService.beginNonFiscal(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "beginNonFiscal()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "BeginNonFiscal", "() - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Truncation toward zero applies to negative amounts too. Example: -1.00005 scales to
        /// -10000.5 and is sent as -10000, not -10001.
        /// </summary>
        public int PrintRecNotPaid(string arg1, decimal arg2)
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintRecNotPaid", "(" + arg1 + ", " + arg2 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printRecNotPaid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000))", "Calling remotableService.printRecNotPaid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000))");
                }
                
                remoteableService.printRecNotPaid(binaryConverter.DecodeToString(arg1), (long)(arg2 * 10000));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecNotPaid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000))", "POSException calling remotableService.printRecNotPaid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecNotPaid(binaryConverter.DecodeToString(arg1), (long)(arg2*10000))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintRecNotPaid", "(" + arg1 + ", " + arg2 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Forwards printXReport with no arguments. A PointOfServiceException becomes the return
        /// value, and any other exception returns OPOS_E_FAILURE.
        /// </summary>
        public int PrintXReport()
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintXReport", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printXReport()", "Calling remotableService.printXReport()");
                }
                
                remoteableService.printXReport();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printXReport()", "POSException calling remotableService.printXReport(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printXReport()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintXReport", "() - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Forwards endFiscalDocument with no arguments and returns 0 when the service call
        /// completes without throwing.
        /// </summary>
        public int EndFiscalDocument()
        {
            traceLogger.Write(TraceLevel.Verbose, "EndFiscalDocument", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "endFiscalDocument()", "Calling remotableService.endFiscalDocument()");
                }
                
                remoteableService.endFiscalDocument();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "endFiscalDocument()", "POSException calling remotableService.endFiscalDocument(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "endFiscalDocument()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "EndFiscalDocument", "() - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Forwards setVatTable with no arguments. The codes are cleared first, so after success
        /// both stored codes read 0.
        /// </summary>
        public int SetVatTable()
        {
            traceLogger.Write(TraceLevel.Verbose, "SetVatTable", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "setVatTable()", "Calling remotableService.setVatTable()");
                }
                
                remoteableService.setVatTable();
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "setVatTable()", "POSException calling remotableService.setVatTable(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "setVatTable()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "SetVatTable", "() - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Both amounts are scaled and arg3 is decoded. Example: 100 is sent as 1000000 and 120.50
        /// as 1205000, and a total too large for a long after scaling throws before the call and
        /// returns OPOS_E_FAILURE.
        /// </summary>
        public int PrintRecTotal(decimal arg1, decimal arg2, string arg3)
        {
            traceLogger.Write(TraceLevel.Verbose, "PrintRecTotal", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "printRecTotal((long)(arg1*10000), (long)(arg2*10000), binaryConverter.DecodeToString(arg3))", "Calling remotableService.printRecTotal((long)(arg1*10000), (long)(arg2*10000), binaryConverter.DecodeToString(arg3))");
                }
                
                remoteableService.printRecTotal((long)(arg1 * 10000), (long)(arg2 * 10000), binaryConverter.DecodeToString(arg3));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecTotal((long)(arg1*10000), (long)(arg2*10000), binaryConverter.DecodeToString(arg3))", "POSException calling remotableService.printRecTotal((long)(arg1*10000), (long)(arg2*10000), binaryConverter.DecodeToString(arg3)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "printRecTotal((long)(arg1*10000), (long)(arg2*10000), binaryConverter.DecodeToString(arg3))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "PrintRecTotal", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// arg2 is a string that is decoded and sent as text. Unlike the decimal amounts elsewhere
        /// it is not scaled, and arg1 passes through unchanged.
        /// </summary>
        public int SetVatValue(int arg1, string arg2)
        {
            traceLogger.Write(TraceLevel.Verbose, "SetVatValue", "(" + arg1 + ", " + arg2 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "setVatValue(arg1, binaryConverter.DecodeToString(arg2))", "Calling remotableService.setVatValue(arg1, binaryConverter.DecodeToString(arg2))");
                }
                
                remoteableService.setVatValue(arg1, binaryConverter.DecodeToString(arg2));
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "setVatValue(arg1, binaryConverter.DecodeToString(arg2))", "POSException calling remotableService.setVatValue(arg1, binaryConverter.DecodeToString(arg2)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "setVatValue(arg1, binaryConverter.DecodeToString(arg2))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "SetVatValue", "(" + arg1 + ", " + arg2 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Both integer arguments are forwarded unchanged in the same order, and the outcome maps
        /// through the usual two catches.
        /// </summary>
        public int BeginFixedOutput(int arg1, int arg2)
        {
            traceLogger.Write(TraceLevel.Verbose, "BeginFixedOutput", "(" + arg1 + ", " + arg2 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Verbose, "beginFixedOutput(arg1, arg2)", "Calling remotableService.beginFixedOutput(arg1, arg2)");
                }
                
                remoteableService.beginFixedOutput(arg1, arg2);
            }
            catch (PointOfServiceException e)
            {
                rc = e.ErrorCode;
                resultCode = rc;
                resultCodeExtended = e.ErrorCodeExtended;
                
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "beginFixedOutput(arg1, arg2)", "POSException calling remotableService.beginFixedOutput(arg1, arg2), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                }
            }
            catch (System.Exception e)
            {
                if (traceLogger.isActive())
                {
                    traceLogger.Write(TraceLevel.Error, "beginFixedOutput(arg1, arg2)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                }
                rc = OPOS_Constants.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "BeginFixedOutput", "(" + arg1 + ", " + arg2 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Called first by every forwarding method here except COFreezeEvents and GetOpenResult. It
        /// sets both stored codes to 0, so they always describe the latest call that reset them.
        /// </summary>
        private void clearErrorCodes()
        {
            resultCode = 0;
            resultCodeExtended = 0;
        }
    }
}
