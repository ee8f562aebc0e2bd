/*
 * Bridges OPOS keylock calls from a COM control to a keylock object that lives on the far side of
 * a .NET Remoting channel, and relays that object's events back to the control. The constructor
 * picks an IPC channel when the runtime offers one, or a loopback TCP channel otherwise, then
 * creates the remote object, keeps its lease alive and subscribes to its status and DirectIO
 * events. OpenService must run before the event handlers can forward anything, because it stores
 * the control's callback interface that they pass on. Each method stores its failures in
 * resultCode and resultCodeExtended, which the control then reads back through GetPropertyNumber.
 * CloseService undoes the event wiring and the lease sponsorship and drops the proxy, after which
 * this instance can no longer reach the remote object.
 */
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.constants;
using ibm.pos.serviceobjects.events;

using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters.Binary;

using System.Reflection;
using System.Security.Permissions;


namespace COMProxy
{
   /// <summary>
   /// COM clients create this class through the ProgId below, and COM calls the IKeylock methods on
   /// it directly.
   /// </summary>
   [ProgId("IBM.SDIKeylockSO")]
   public class KeylockSO : IKeylock
   {
      /// <summary>
      /// Zero is the OPOS success code; every forwarding method starts its result at this value,
      /// and clearErrorCodes writes it into both error fields.
      /// </summary>
      private const int OPOS_SUCCESS = 0;

      // Notice that the COInterface variable must reference back to the control's COInterface.  Not reference to an
      // intermediate "CO" that you create for the OPOS service.
      private object coInterface;

      /// <summary>
      /// Transparent proxy to the remote keylock, set at the end of the constructor. It is still
      /// null if the constructor returned early, and it is null again after CloseService, which is
      /// why CloseService tests it before each use.
      /// </summary>
      private ibm.pos.serviceobjects.Keylock remoteableService;
      /// <summary>
      /// Code of the last operation, reported when the control reads PIDX_ResultCode. It is reset
      /// at the start of most calls and is passed by ref into retrieveStatistics, so the remote
      /// side can fill it directly.
      /// </summary>
      private int                          resultCode;
      /// <summary>
      /// Extended code paired with resultCode; only PointOfServiceException and
      /// BinaryConverterException handlers set it to anything other than zero.
      /// </summary>
      private int                  resultCodeExtended;
      /// <summary>
      /// Value handed back by GetOpenResult: 0 after a successful OpenService, 450 after a failed
      /// one, and the int default 0 before any open.
      /// </summary>
      private int                        openResult;
      /// <summary>
      /// Converts strings between the COM form and the form the remote object uses; DecodeToString
      /// runs on the way in and Encode on the way out, and its BinaryConversion mode is set through
      /// SetPropertyNumber.
      /// </summary>
      private BinaryConverter         binaryConverter;
      /// <summary>
      /// Keeps renewing the remote object's lease for as long as it stays registered; CloseService
      /// unregisters and closes it.
      /// </summary>
      private ClientSponsor                   sponsor;
      /// <summary>
      /// Freeze request that arrives through COFreezeEvents, kept apart from the FreezeEvents
      /// property so that COFreezeEvents can OR the two before setting the remote flag.
      /// </summary>
      private bool                        coFreezeEvents;
      /// <summary>
      /// Freeze request set through SetPropertyNumber with PIDX_FreezeEvents; nonzero maps to true.
      /// </summary>
      private bool                           freezeEvents;
      /// <summary>
      /// True only between a successful OpenService and the sponsor teardown in CloseService; the
      /// finalizer checks it to decide whether to close.
      /// </summary>
      private bool                                opened;
      /// <summary>
      /// Shared by every method here and handed to the BinaryConverter and to each queued
      /// SendEventToMCS, so they all write to the same trace.
      /// </summary>
      private TraceLogger                    traceLogger;


      /// <summary>
      /// The IPC or TCP channel built in the constructor; it carries outgoing calls and the remote
      /// object's event callbacks.
      /// </summary>
      private System.Runtime.Remoting.Channels.IChannel theChannel;

      // for MCS event
      private System.Diagnostics.Process OPOSAppProcess;

      /// <summary>
      /// Middle link for status events: the remote object calls LocallyHandleStatusUpdate on this
      /// wrapper, and the wrapper calls onStatusUpdate through LocalStatusUpdateDelegate.
      /// </summary>
      private ibm.pos.serviceobjects.events.StatusUpdateEventWrapper statusUpdateEventWrapper;

      /// <summary>
      /// Middle link for DirectIO events, wired like the status wrapper but ending at onDirectIO.
      /// </summary>
      private ibm.pos.serviceobjects.events.DirectIOEventWrapper     directIOEventWrapper;

      // Class Variables
      private uint                                        sequenceNumber = 0;


      // sequence number property
      public uint SequenceNumber
      {
         // Both event handlers increment through this property and then read it back, so each
         // queued event carries the value that was just stored.
         get { return sequenceNumber; }
         // In the default unchecked context, incrementing past uint.MaxValue wraps the number back
         // to 0.
         set { sequenceNumber = value; }
      }
      /// <summary>
      /// Created lazily by whichever handler fires first, then shared by both, so status and
      /// DirectIO events land in one queue in the order their sequence numbers were assigned.
      /// </summary>
      private GenericEventsQueue eventsQueue = null;  // queue for CAEvent type;

      // Constructor for the class
      public KeylockSO()
      {
         // create the trace logger and setup the trace info
         traceLogger = new TraceLogger();
         // The constructor sets up tracing, records the current process, builds and registers a
         // remoting channel, creates the remote keylock, sponsors its lease and subscribes to its
         // events. Tracing starts under the generic class name with an empty device name, and
         // OpenService reinitializes it later with the real device class and name.
         traceLogger.InitializeTrace("Keylock", String.Empty);

         #region Log
         // Each trace write is guarded by isActive, so the message strings are only built when
         // tracing is enabled.
         if (traceLogger.isActive())
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "KeylockSO","Remoting Started ...");
         #endregion


         // The object stays unopened until OpenService receives success from the remote open.
         opened = false;

         //
         // MCS event
         //
         try
         {

            #region Log
            // The current process is needed only for its Id, which OpenService passes to the
            // remote open call.
            if(traceLogger.isActive())
               traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, ToString(), "Get Current Process:" );
            #endregion
            // Each later OpenService call reads OPOSAppProcess.Id from this value.
            OPOSAppProcess = System.Diagnostics.Process.GetCurrentProcess();
            #region Log
            if(traceLogger.isActive())
               traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, ToString(), "Current Process: " + OPOSAppProcess.Id.ToString() );
           #endregion
         }
         catch(Exception e)
         {
            #region Log
            // This failure is only logged, because COM constructors have no result code to report
            // it through.
            if(traceLogger.isActive())
                traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, ToString(), "Exception: " + e.Message );
           #endregion
            // Returning here skips every remoting step below, so binaryConverter, theChannel,
            // sponsor, the wrappers and remoteableService all stay null.
            return;
         }


         // Instantiate the BinaryConverter
         binaryConverter = new BinaryConverter(traceLogger);


         // Create sinks and formatters for the proper TCP/IP or IPC Remoting channel
         BinaryServerFormatterSinkProvider serverFormatterSinkProvider = new BinaryServerFormatterSinkProvider();
         // Both sink providers go to the channel: the client one formats outgoing calls and the
         // server one receives calls coming in. The server provider is set to TypeFilterLevel.Full
         // so that the remote object's delegate and sponsor callbacks can be deserialized; the low
         // filter level refuses those types.
         BinaryClientFormatterSinkProvider clientFormatterSinkProvider = new BinaryClientFormatterSinkProvider();

         // Server settings
         serverFormatterSinkProvider.TypeFilterLevel = TypeFilterLevel.Full;

         // Create a dictionary of channel level parameters
         System.Collections.IDictionary channelParameters = new System.Collections.Hashtable();

         // Create an array of activation attributes
         UrlAttribute [] activationAttributes = new UrlAttribute[1];

         // whether a IPC channell is found
         bool     IPCFound = false;




         #region Log
         // The channel is chosen in two steps: the environment variable can force TCP, and
         // otherwise the IpcChannel type is looked up by reflection.
         if(traceLogger.isActive())
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "KeylockSO", "Remoting is choosing channel ...");
         #endregion


         //
         // we could not use reflection to check .NET version because of dependencies
         // we have to specify both TCP channel and IPC channel dependancies
         //
         String forceTCP = System.Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_TCP");
         // String.Compare with ignoreCase true accepts "ON" in any letter case. Any other value,
         // or an unset variable, falls through to the IPC search.
         if (forceTCP != null && 0 == String.Compare(forceTCP, "ON", true))
         {
            // Leaving IPCFound false sends control straight to the TCP branch below.
            IPCFound = false;
            #region Log
            // Both the trace line and the console line print only while tracing is active.
            if (traceLogger.isActive())
            {
               // The trace line and the console line carry the same text.
               traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "KeylockSO", "AIP_OPOS_FORCE_TCP is ON");
               // This line writes to the console of the hosting process.
               System.Console.WriteLine("AIP_OPOS_FORCE_TCP is ON");
            }
            #endregion
         }
         else
         {
            // IpcChannel, where present, lives in the same assembly as TcpChannel, so scanning
            // that assembly's types finds it without a compile-time reference to it.
            foreach (Type type in typeof (TcpChannel).Assembly.GetTypes())
            {
               // The match is on the simple type name only; the first matching type is used and
               // the loop ends at the break below.
               if (type.Name.Equals("IpcChannel"))
               {
                  // Setting this flag tells the registration step below to skip building a TCP
                  // channel.
                  IPCFound = true;


                  // A new GUID per instance makes this object's IPC port name unique, so two
                  // instances on one machine do not ask for the same named port.
                  Guid id = System.Guid.NewGuid();

                  // The GUID's standard text form becomes the port name.
                  String       portName =  id.ToString();

                  // The IPC port name is unique for this object; access is granted to the authorized group.
                  channelParameters["name"] = "POSServiceChannel";
                  // portName is the local pipe this channel's server side listens on, where the
                  // remote object's callbacks arrive.
                  channelParameters["portName"] = portName;
                  // The IPC channel is given the filter level as the string "Full", while the TCP
                  // branch passes the TypeFilterLevel enum value.
                  channelParameters["typeFilterLevel"] = "Full"; // for .NET 3.0
                  // The value returned by SID.getRegionalEveryoneFromSID becomes the group allowed
                  // to connect to this process's IPC port, which callbacks into this process come
                  // through.
                  channelParameters["authorizedGroup"] = SID.getRegionalEveryoneFromSID();


                  // regular IPC channel
                  theChannel = (System.Runtime.Remoting.Channels.IChannel) Activator.CreateInstance(
                     type, new object[] {channelParameters, clientFormatterSinkProvider, serverFormatterSinkProvider});


                  // Assign the activation attributes to the activationAttributes array
                  activationAttributes[0] = new UrlAttribute("ipc://POSService/IBMPOSServices");

                  #region Log
                  // This line traces the group that was actually chosen, since it comes from a
                  // call whose result depends on the machine.
                  if(traceLogger.isActive())
                     traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "KeylockSO", "authorizedGroup = " + channelParameters["authorizedGroup"]);
                  #endregion

                  // Only one IpcChannel is ever built.
                  break;
               }
            }
         }

         // Register the channel with the ChannelServices
         if (!IPCFound)
         {
            // On the TCP path the server side of the channel still listens, so that event
            // callbacks can reach this process.
            channelParameters["port"]                   = 0;             // In V1.12, we randomly assign a port when register TcpChannel

            // ChannelServices rejects a second channel with a name it already has, so a fresh GUID
            // name lets every TCP instance register its own channel.
            Guid       channelName =  System.Guid.NewGuid();
            // The GUID's text form serves as the channel name.
            channelParameters["name"]                   =  channelName.ToString();
            // The TCP channel gets the enum form of the full filter level.
            channelParameters["typeFilterLevel"]        =  TypeFilterLevel.Full;
            // With rejectRemoteRequests set, the TCP channel accepts connections only from the
            // local machine.
            channelParameters["rejectRemoteRequests"]   =  true;

            // Construct a TcpChannel
            theChannel = new TcpChannel(channelParameters, clientFormatterSinkProvider, serverFormatterSinkProvider);

            // Assign the activation attributes to the activationAttributes array
            activationAttributes[0] = new UrlAttribute("tcp://127.0.0.1:8051/IBMPOSServices");
         }

         #region Log
         // The trace records which transport was chosen, for diagnosing connection failures.
         if(traceLogger.isActive())
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "KeylockSO", "IPCFound = " + IPCFound);
         #endregion

         // Register the channel without enabling channel security.
         try
         {
            // Passing false registers the channel without security. The IPC branch always uses the
            // fixed name "POSServiceChannel", so a second instance in the same process gets a
            // RemotingException here. That exception is caught, and the channel registered first
            // carries the traffic.
            ChannelServices.RegisterChannel(theChannel, false);

            #region Log
            // Reaching this line means the channel registered successfully.
            if(traceLogger.isActive())
               traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "KeylockSO", "Channel " + theChannel.ChannelName + " has been registered");
            #endregion
         }
         catch(RemotingException)
         {
            #region Log
            // A channel with this name is already registered; construction continues and uses it.
            if(traceLogger.isActive())
               traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "KeylockSO", "Channel " + theChannel.ChannelName + " was already registered");
            #endregion
         }

         #region Log
         // The number of channels and their details are traced only when tracing is active.
         if(traceLogger.isActive())
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "KeylockSO", "Number of Registered Channels = " + ChannelServices.RegisteredChannels.Length);
         // Listing every registered channel shows which one the runtime will pick for the
         // activation URL.
         foreach (IChannel channel in ChannelServices.RegisteredChannels)
         {
            // This check is repeated inside the loop, so the loop costs nothing more than the
            // iteration when tracing is off.
            if(traceLogger.isActive())
            {
               // The channel's name is traced here.
               traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "KeylockSO", "Channel Name: " + channel.ChannelName);
               // The priority is traced alongside the name, since it decides which channel is
               // chosen when several could serve one URL.
               traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "KeylockSO", "Channel Priority: " + channel.ChannelPriority);
            }
         }
         #endregion

         // Activate the app domain on the remote machine using the appropriate
         // T1 remote object type and the activation attributes
         ObjectHandle or;
         // The UrlAttribute in activationAttributes makes this a client-activated creation at that
         // URL rather than a local one; the type is named by its assembly and full name.
         or = (ObjectHandle) Activator.CreateInstance(typeof(ibm.pos.serviceobjects.Keylock).Assembly.ToString(), typeof(ibm.pos.serviceobjects.Keylock).ToString(), activationAttributes);
         // Unwrap returns a transparent proxy, and every later call on remoteableService crosses
         // the channel and can throw remoting or PointOfServiceException errors.
         remoteableService = (ibm.pos.serviceobjects.Keylock) or.Unwrap();


         //Obtain a lifetime service object to the remote object.
         ILease lease = (ILease)remoteableService.GetLifetimeService();

         // SD Keylock usually run long time
         // We use a sponsor to prevent it from being released if the interval in between is greater than the ILease.RenewOnCallTime

         sponsor = new ClientSponsor(new TimeSpan (0, 0, 1));
         // When the remote lease runs low, it calls back to this ClientSponsor, which renews for
         // one second each time, for as long as it stays registered.
         sponsor.Register(remoteableService);

         // Add the onStatusUpdate method as a delegate to MCS
         statusUpdateEventWrapper = new ibm.pos.serviceobjects.events.StatusUpdateEventWrapper();
         // The wrapper's local delegate is attached before the remote subscription below, so the
         // first event arriving through the wrapper already has a handler.
         statusUpdateEventWrapper.LocalStatusUpdateDelegate +=
            new ibm.pos.serviceobjects.events.StatusUpdateEvent(onStatusUpdate);

         // The remote object keeps a delegate whose target is the wrapper in this process; raising
         // the event calls back across the channel.
         remoteableService.statusUpdateEvents +=
            new ibm.pos.serviceobjects.events.StatusUpdateEvent(
            statusUpdateEventWrapper.LocallyHandleStatusUpdate);

         // Add the onDirectIO method as a event to MCS
         directIOEventWrapper = new ibm.pos.serviceobjects.events.DirectIOEventWrapper();
         // DirectIO events get the same two-step wiring as status events.
         directIOEventWrapper.LocalDirectIODelegate +=
            new ibm.pos.serviceobjects.events.DirectIOEvent(onDirectIO);

         // Subscribing here is what lets the remote object call LocallyHandleDirectIO in this
         // process.
         remoteableService.directIOEvents +=
            new ibm.pos.serviceobjects.events.DirectIOEvent(
            directIOEventWrapper.LocallyHandleDirectIO);

         #region Log
         // Reaching this line means the channel, proxy, sponsor and both event paths are all in
         // place.
         if(traceLogger.isActive())
            traceLogger.Write(System.Diagnostics.TraceLevel.Verbose, "KeylockSO", "Remoting completed.");
         #endregion

         traceLogger.ReleaseListener();
      }



      // Destructor for the class
      ~KeylockSO()
      {
         // The finalizer closes only an object that opened successfully, and it swallows every
         // exception from CloseService, because an exception that escapes a finalizer ends the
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

      /// <summary>
      /// Runs when the remote keylock raises a status update. It packs the status into a
      /// one-element argument array, takes the next sequence number and queues a SendEventToMCS
      /// named "SOStatusUpdate" that targets the control's coInterface; the queue, not this method,
      /// delivers it. For example, if two status events arrive as the first events ever, they carry
      /// sequence numbers 1 and 2.
      /// </summary>
      private void onStatusUpdate(object o, StatusUpdateEventArgs arg)
      {
         coInterface.GetType();

         // SendEventToMCS takes the event arguments as an object array; the placeholder is
         // replaced at once below.
         Object[] parameters = new object []{new Object()};
         String msg;

         #region Log
         if (traceLogger.isActive())
         {
             // The entry trace records that a status event reached this process.
             traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", " - Entry");
         }
         #endregion

         // The status value is boxed into the only slot.
         parameters[0] = arg.Status;

         #region Log
         // The message string is built even when tracing is off; only the write is skipped.
         msg = "Status = " + parameters[0].ToString();
         if(traceLogger.isActive())
            traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", msg);
         #endregion


         // Order of event is guaranteed by queue.
         SequenceNumber ++;
         // The first event of either kind creates the queue that both handlers then share.
         if (eventsQueue == null)
         {
            eventsQueue = new GenericEventsQueue();
         }
         // The event name, the target interface and the arguments travel together in one queued
         // item, so their pairing survives until delivery.
         eventsQueue.Add( new SendEventToMCS(traceLogger, SequenceNumber, "SOStatusUpdate", coInterface, parameters));

         #region Log
         if (traceLogger.isActive())
         {
             // The exit trace marks the point where the event has been handed to the queue.
             traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", " - Exit");
         }
         #endregion
      }

 /// <summary>
 /// Runs when the remote keylock raises a DirectIO event. It builds a three-slot argument array of
 /// event number, data and converted blob, takes the next sequence number and queues a "SODirectIO"
 /// SendEventToMCS. The blob goes through the same byte conversion and Encode step that the
 /// DirectIO method applies to its output string, so the control sees both in one form.
 /// </summary>
 private void onDirectIO(object o, DirectIOEventArgs arg)
      {
         coInterface.GetType();

         // Three slots match the event number, the data and the string; each placeholder is
         // overwritten below.
         Object[] parameters = new object []{new Object(), new Object(),new Object()};
         String msg;
         #region Log
         if (traceLogger.isActive())
         {
             // The entry trace records that a DirectIO event reached this process.
             traceLogger.Write(TraceLevel.Verbose, "onDirectIO", " - Entry");
         }
         #endregion

         // The event number is passed through unchanged.
         parameters[0] = arg.EventNumber;
         // The data value is passed through unchanged.
         parameters[1] = arg.Data;


         // A null blob becomes an empty string, so the third argument is never null.
         if(arg.Blob == null)
            parameters[2] = String.Empty;
         else
         {
            // Encoding.Default uses the system's active ANSI code page, so the bytes handed to
            // Encode depend on that machine setting.
            byte[] dataArray = System.Text.Encoding.Default.GetBytes((string) arg.Blob);
            // Encode turns those bytes into the string form set by the current BinaryConversion
            // mode.
            parameters[2] = binaryConverter.Encode(dataArray);

         }

         #region Log
         // These three traces log each argument after conversion.
         msg = "EventNumber = " + parameters[0].ToString();
         if(traceLogger.isActive())
            traceLogger.Write(TraceLevel.Verbose, "onDirectIO", msg);
         #endregion

         #region Log
         // The data value is traced second.
         msg = "Data = " + parameters[1].ToString();
         if(traceLogger.isActive())
            traceLogger.Write(TraceLevel.Verbose, "onDirectIO", msg);
         #endregion

         #region Log
         // The converted string is traced last.
         msg = "String = " + parameters[2].ToString();
         if(traceLogger.isActive())
            traceLogger.Write(TraceLevel.Verbose, "onDirectIO", msg);
         #endregion

         // Order of event is guaranteed by queue.
         SequenceNumber ++;
         // The shared queue is created lazily here as well, in case a DirectIO event comes before
         // any status event.
         if (eventsQueue == null)
         {
            eventsQueue = new GenericEventsQueue();
         }
         // Enqueueing with the freshly incremented number keeps DirectIO and status events in one
         // shared order.
         eventsQueue.Add( new SendEventToMCS(traceLogger, SequenceNumber, "SODirectIO", coInterface, parameters));


         #region Log
         if (traceLogger.isActive())
         {
            // The exit trace includes the sequence number, so a queued item can be matched to this
            // call.
            traceLogger.Write(TraceLevel.Verbose, "onDirectIO", string.Format(" - Exit - Sequence:{0}", SequenceNumber));
         }
         #endregion
      }

      #region IKeylock Members

      /// <summary>
      /// The call is forwarded to retrieveStatistics, and the string is passed by ref so that the
      /// remote result replaces arg1. A false return means failure; the remote side has already
      /// written resultCode and resultCodeExtended through their refs, and the method returns that
      /// code. Only PointOfServiceException is caught, so any other exception leaves the method.
      /// </summary>
      public int RetrieveStatistics(ref String arg1)
      {
#region Log
         if (traceLogger.isActive())
         {
             // The entry trace logs the literal text "arg1" rather than the argument's value.
             traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(" + "arg1" + ") - Entry");
         }
         #endregion

         // The result stays zero unless the remote call reports a failure.
         Int32 result = OPOS_SUCCESS;
         // Clearing first means that a true return leaves both error fields at zero.
         clearErrorCodes();
         try
         {
            #region Log
            if (traceLogger.isActive())
            {
               // The trace is written just before the remote call.
               traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "Calling remotableService.retrieveStatistics()");
            }
            #endregion

            // resultCode and resultCodeExtended are passed by ref, so the remote side writes them
            // directly into this object's fields.
            if (!remoteableService.retrieveStatistics(ref arg1, ref resultCode, ref  resultCodeExtended))
            {
                // On a false return the code already placed in resultCode becomes the method's
                // result.
                result = resultCode;
            }
         }
         catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException pose)
         {
            // The exception's codes are copied into both error fields, so a later read of
            // PIDX_ResultCode returns this failure.
            result = pose.ErrorCode;
            resultCode = result;
            resultCodeExtended = pose.ErrorCodeExtended;
            #region Log
            if (traceLogger.isActive())
            {
               // The error trace records both codes.
               traceLogger.Write(TraceLevel.Error, "RetrieveStatistics", "POSException calling remotableService.retrieveStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            #endregion
         }

         #region Log
         if (traceLogger.isActive())
         {
             // The exit trace logs the returned statistics string and the result.
             traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(" + arg1 + ") - returning " + result);
         }
         #endregion
         return result;
      }

      /// <summary>
      /// Opens the named device on the remote keylock. If the remote open throws
      /// PointOfServiceException, its codes are kept; any other exception becomes OPOS_E_FAILURE.
      /// On success opened is set and openResult is 0; on failure openResult is 450. After
      /// CloseService remoteableService is null, so a later OpenService on the same instance fails
      /// here with OPOS_E_FAILURE.
      /// </summary>
      public int OpenService(String DeviceClass, String DeviceName, [MarshalAs(UnmanagedType.IDispatch)] Object COInterface)
      {


         // reinitialize the TraceLogger for this object with the actual device class and device name
         traceLogger.InitializeTrace(DeviceClass, DeviceName);

         #region Log
         // COInterface.ToString() is called only while tracing is active.
         if (traceLogger.isActive()){
            // The entry trace logs the device class, the device name and the callback interface.
            traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface.ToString() + ") - Entry");
         }
         #endregion

         // Save the CO interface so we can call the events
         coInterface = COInterface;

         // Both error fields are cleared before the open.
         Int32 result = OPOS_SUCCESS;
         // Clearing here means a successful open leaves ResultCode at zero.
         clearErrorCodes();

         // The coInterface assignment above runs before the remote open, so events raised from the
         // open onward already have a target to forward to.
         try
         {
            #region Log
            // The trace is written just before the remote open.
            if (traceLogger.isActive())
               traceLogger.Write(TraceLevel.Verbose, "OpenService", "Calling remotableService.open()");
            #endregion

            // Client needs its own process id since SDIKeylockSO is a standalone server
            remoteableService.open(DeviceName, OPOSAppProcess.Id);
         }
         catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException pose)
         {
            // The exception's codes are stored so the control can read why the open failed.
            result = pose.ErrorCode;
            resultCode = result;
            resultCodeExtended = pose.ErrorCodeExtended;
            #region Log
            // The error trace records both codes.
            if(traceLogger.isActive())
                traceLogger.Write(TraceLevel.Error, "OpenService", "POSException calling remotableService.open(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            #endregion
         }
         catch(Exception e)
         {
            #region Log
            // Any non-POS exception is traced with its type and message, since it has no OPOS
            // codes of its own.
            if (traceLogger.isActive())
               traceLogger.Write(TraceLevel.Error, "OpenService", String.Format( "Exception Type: {0} calling remotableService.open(), msg  = {1}", e.GetType().ToString(), e.Message));
            #endregion
            // This path sets only the return value; resultCode stays at the zero written by
            // clearErrorCodes.
            result = OPOS_Constants.OPOS_E_FAILURE;
         }


         // Only a result of exactly OPOS_SUCCESS counts as opened.
         if (result == OPOS_SUCCESS)
         {
            // GetOpenResult reports this 0 to the control.
            openResult = 0;
            // The finalizer relies on this flag to call CloseService.
            opened = true;
         }
         else
         {
            // GetOpenResult reports 450 after any failed open.
            openResult = 450;
         }


         #region Log
         if (traceLogger.isActive()){
            // The trace notes the converter's new device name.
            traceLogger.Write(TraceLevel.Verbose, "OpenService", "binaryConverter.setDeviceName(" + DeviceName  + ")");
         }
         #endregion

         // Set the device name for the binary converter so we can log a better message
         binaryConverter.setDeviceName(DeviceName);

         #region Log
         if (traceLogger.isActive())
         {
            // The exit trace repeats the arguments together with the returned result.
            traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface.ToString() + ") - returning " + result);
         }
         #endregion

         // The device name is given to the converter whether or not the open succeeded.
         return result;
      }


      /// <summary>
      /// Closes the remote device, then tears down both event chains, the lease sponsor and the
      /// proxy, in that order, so no callbacks arrive once the proxy is dropped. Only
      /// PointOfServiceException from close is caught; the teardown below still runs after that
      /// exception. A second call finds remoteableService null, skips every step and returns
      /// OPOS_SUCCESS.
      /// </summary>
      public int CloseService()
      {
         #region Log
         if (traceLogger.isActive())
         {
             traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - Entry");
         }
         #endregion

         // Close returns success unless the remote close throws.
         Int32 result = OPOS_SUCCESS;
         // Both error fields are reset for this call.
         clearErrorCodes();

         try
         {
#region Log
            // The trace shows whether a proxy is present before the close is tried.
            if (traceLogger.isActive())
         {
             traceLogger.Write(TraceLevel.Verbose, "CloseService", "remoteableService = " + remoteableService);
         }
         #endregion
            // The proxy is null if construction stopped early or an earlier close already ran.
            if (remoteableService != null)
            {
               #region Log
               if (traceLogger.isActive())
               {
                  traceLogger.Write(TraceLevel.Verbose, "CloseService", "Calling remotableService.close()");
               }
               #endregion
               // The remote device is closed before the event subscriptions are removed.
               remoteableService.close();
            }

         }
         catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException pose)
         {
            // A failed remote close is reported, but teardown continues below.
            result = pose.ErrorCode;
            resultCode = result;
            resultCodeExtended = pose.ErrorCodeExtended;
            #region Log
            if (traceLogger.isActive())
            {
               // The error trace records both codes.
               traceLogger.Write(TraceLevel.Error, "CloseService", "POSException calling remotableService.close(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            #endregion
         }

         // A new delegate over the same target and method counts as equal to the one added in the
         // constructor, so -= removes that subscription.
         if (remoteableService != null)
         {
            remoteableService.statusUpdateEvents -=
               new ibm.pos.serviceobjects.events.StatusUpdateEvent(
               statusUpdateEventWrapper.LocallyHandleStatusUpdate);

         }
         if (statusUpdateEventWrapper != null)
         {
            // This detaches onStatusUpdate from the wrapper, so a status callback arriving late
            // has no handler.
            statusUpdateEventWrapper.LocalStatusUpdateDelegate -=
               new ibm.pos.serviceobjects.events.StatusUpdateEvent(onStatusUpdate);
         }
         // The wrapper is dropped after both of its links are removed.
         statusUpdateEventWrapper = null;

         // DirectIO event
         if (remoteableService != null)
         {
            // The DirectIO subscription is removed with the same delegate-equality rule.
            remoteableService.directIOEvents -=
               new ibm.pos.serviceobjects.events.DirectIOEvent(
               directIOEventWrapper.LocallyHandleDirectIO);

         }
         if (directIOEventWrapper != null)
         {
            // This detaches onDirectIO from its wrapper.
            directIOEventWrapper.LocalDirectIODelegate -=
               new ibm.pos.serviceobjects.events.DirectIOEvent(onDirectIO);
         }
         // The DirectIO wrapper is dropped once both of its links are gone.
         directIOEventWrapper = null;

         //Unregister the sink so that the client can be garbage collected.
         if (sponsor != null && remoteableService != null)
         {
            // opened is cleared only when the sponsor block runs, that is, when both sponsor and
            // proxy were still present.
            opened = false;
            // After unregistering, the sponsor no longer renews the lease, so the remote object
            // can expire.
            sponsor.Unregister(remoteableService);
            // Close releases the sponsor's own remoting registration.
            sponsor.Close();
            // Nulling the sponsor keeps a repeated close from unregistering it a second time.
            sponsor = null;
         }



         // With the proxy nulled, every later forwarding method throws inside its try block
         // instead of reaching the remote side.
         remoteableService  = null;  // Garbage collect the remoteableService object


         #region Log
         if (traceLogger.isActive())
         {
             // The exit trace logs the result of the close.
             traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - returning " + result);
         }
         #endregion
         // The result reflects only the remote close call; the teardown steps above do not change
         // it.
         return result;
      }

      /// <summary>
      /// Forwards a firmware comparison. arg1 is decoded through the binary converter first, and
      /// arg2 travels in a one-element int array because the remote method returns its result by
      /// ref in that array. Any exception becomes a result code rather than propagating.
      /// </summary>
      public int CompareFirmwareVersion(String arg1, ref int arg2)
       {
         // The array wraps the caller's starting value so the remote call can replace element 0.
         int [] arg2Array = new int[] {arg2};

         #region Log
         // This entry trace, unlike most, has no isActive guard.
         traceLogger.Write(TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");
         #endregion

         // The result starts at success.
         Int32 result = OPOS_SUCCESS;
         // Both error fields are reset for this call.
         clearErrorCodes();
         try
         {
            #region Log
            if (traceLogger.isActive())
            {
               traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "Calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)");
            }
            #endregion

            // DecodeToString runs inside the try block, so a conversion failure is caught below as
            // OPOS_E_FAILURE.
            remoteableService.compareFirmwareVersion (binaryConverter.DecodeToString(arg1), ref arg2Array);
         }
         catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException pose)
         {
            // The exception's codes are copied into both error fields.
            result = pose.ErrorCode;
            resultCode = result;
            resultCodeExtended = pose.ErrorCodeExtended;
            #region Log
            if (traceLogger.isActive())
            {
               // The error trace records both codes.
               traceLogger.Write(TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "POSException calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            #endregion
         }
         catch(Exception e)
         {
            #region Log
            if (traceLogger.isActive())
            {
               traceLogger.Write(TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
            }
            #endregion
            // Any other exception becomes OPOS_E_FAILURE in both the result and resultCode, while
            // resultCodeExtended stays zero.
            result = OPOS_Constants.OPOS_E_FAILURE;
            resultCode = result;
         }


         // Element 0 is copied back whether or not the call failed.
         arg2 = arg2Array[0];

         #region Log
         // The exit trace logs the arguments and the result.
         traceLogger.Write(TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + result);
         #endregion
         return result;
      }

      /// <summary>
      /// Releases the claim on the remote device. Only PointOfServiceException is caught here.
      /// </summary>
      public int ReleaseDevice()
      {
         #region Log
         if (traceLogger.isActive())
         {
             traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "() - Entry");
         }
         #endregion

         // Release returns success unless the remote call throws.
         Int32 result = OPOS_SUCCESS;
         // Both error fields are reset for this call.
         clearErrorCodes();

         try
         {
            #region Log
            if (traceLogger.isActive())
            {
               traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "Calling remotableService.release()");
            }
            #endregion

            // The release is forwarded with no arguments.
            remoteableService.release();
         }
         catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException pose)
         {
            // The exception's codes are copied into both error fields.
            result = pose.ErrorCode;
            resultCode = result;
            resultCodeExtended = pose.ErrorCodeExtended;
            #region Log
            if (traceLogger.isActive())
            {
               // The error trace records both codes.
               traceLogger.Write(TraceLevel.Error, "ReleaseDevice", "POSException calling remotableService.release(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            #endregion
         }

         #region Log
         if (traceLogger.isActive())
         {
             // The exit trace logs the result.
             traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "() - returning " + result);
         }
         #endregion
         // The caller receives the OPOS code, and the same code remains readable through
         // PIDX_ResultCode.
         return result;
      }

      /// <summary>
      /// Forwards a statistics update after decoding arg1 through the binary converter. Remote POS
      /// errors keep their codes; anything else becomes OPOS_E_FAILURE.
      /// </summary>
      public int UpdateStatistics(String arg1)
      {
         // The entry trace is written unconditionally.
         traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1.ToString() + ") - Entry");

         // The result starts at success.
         Int32 result = OPOS_SUCCESS;
         // Both error fields are reset for this call.
         clearErrorCodes();
         try
         {
            #region Log
            if (traceLogger.isActive())
            {
               traceLogger.Write(TraceLevel.Verbose, "updateStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1))");
            }
            #endregion

            // Decoding happens inside the try block, so a conversion failure is reported as
            // OPOS_E_FAILURE.
            remoteableService.updateStatistics (binaryConverter.DecodeToString(arg1));
         }
         catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException pose)
         {
            // The exception's codes are copied into both error fields.
            result = pose.ErrorCode;
            resultCode = result;
            resultCodeExtended = pose.ErrorCodeExtended;
            #region Log
            if (traceLogger.isActive())
            {
               // The error trace records both codes.
               traceLogger.Write(TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            #endregion
         }
         catch(Exception e)
         {
            #region Log
            if (traceLogger.isActive())
            {
               traceLogger.Write(TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
            }
            #endregion
            // Both the result and resultCode get the generic failure code.
            result = OPOS_Constants.OPOS_E_FAILURE;
            resultCode = result;
         }


         #region Log
         // The exit trace is written unconditionally.
         traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1.ToString() + ") - Returning " + result);
         #endregion
         return result;
      }

      /// <summary>
      /// Forwards a DirectIO command. Data and the string are both in-out: Data travels in a
      /// one-element array, and the string is decoded to an object that the remote call may
      /// replace. On return a non-null string is converted to bytes with Encoding.Default and
      /// encoded back, while a null comes back as null. Data and the string are copied back even
      /// when the call failed.
      /// </summary>
      public int DirectIO(int Command, ref int Data, ref String directIOString)
      {
         #region Log
         if (traceLogger.isActive())
         {
             // The entry trace logs the incoming string before it is decoded.
             traceLogger.Write(TraceLevel.Verbose, "DirectIO", "DirectIO entry - directIOString = " + directIOString);
         }
         #endregion

         // The array lets the remote method hand back a new Data value by ref.
         int[] dataArray = new int[] {Data};
         Object decodedString = null;

         // The string is decoded before the try block, so any exception from DecodeToString leaves
         // this method instead of becoming a result code.
         decodedString = binaryConverter.DecodeToString(directIOString);
         // The result starts at success.
         Int32 result = OPOS_SUCCESS;
         // Both error fields are reset for this call.
         clearErrorCodes();
         try
         {
            #region Log
            if (traceLogger.isActive()){
               // The trace is written just before the remote call.
               traceLogger.Write(TraceLevel.Verbose, "directIO(Command, ref dataArray, ref decodedString)", "Calling remotableService.directIO(Command, ref dataArray, ref decodedString)");
            }
            #endregion
            // The command, the data array and the decoded string are all passed to the remote
            // side, which may write back into the last two.
            remoteableService.directIO (Command, ref dataArray, ref decodedString);
         }
         catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException pose)
         {
            // The exception's codes are copied into both error fields.
            result = pose.ErrorCode;
            resultCode = result;
            resultCodeExtended = pose.ErrorCodeExtended;
            #region Log
            if (traceLogger.isActive()){
               // The error trace records both codes.
               traceLogger.Write(TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "POSException calling remotableService.directIO(Command, ref dataArray, ref decodedString), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            #endregion
         }
         catch(Exception e)
         {
            #region Log
            if (traceLogger.isActive()){
               traceLogger.Write(TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
            }
            #endregion
            // Any other exception becomes OPOS_E_FAILURE in both the result and resultCode.
            result = OPOS_Constants.OPOS_E_FAILURE;
            resultCode = result;
         }


       // A null output skips encoding and is handed back as null.
       if (decodedString == null)
       {
          // A null string is returned without being encoded.
          directIOString = null;
       }
       else
       {
           // Map the output directIOString from an object to a String
          string msg = (string)decodedString;
          #region Log
          if (traceLogger.isActive())
          {
                 // The string is traced before Encode.
                 traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString BEFORE binaryConverter.Encode=" + msg);
          }
          #endregion
          // The output goes through the same Encoding.Default and Encode steps as the string in
          // onDirectIO events.
          byte[] outputArray = System.Text.Encoding.Default.GetBytes(msg);
          // Encode converts the bytes under the current BinaryConversion mode.
          directIOString = binaryConverter.Encode(outputArray);
          #region Log
          if (traceLogger.isActive())
         {
              // The string is traced again after Encode, so the two traces show the conversion.
              traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString AFTER binaryConverter.Encode=" + directIOString);
         }
          #endregion
       }
       // Data receives whatever element 0 holds after the call.
       Data = dataArray[0];
       #region Log
       if (traceLogger.isActive())
       {
              // The final trace logs the returned Data value.
              traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "Data=" + Data);
       }
       #endregion
       // Failures show up only in the returned code and the error fields.
       return result;
      }

      /// <summary>
      /// Forwards a health check at the given level; SetPropertyNumber also calls it, with level 1,
      /// to probe the device before changing the binary conversion mode. Remote POS errors keep
      /// their codes; anything else becomes OPOS_E_FAILURE.
      /// </summary>
      public int CheckHealth(int arg1)
      {
         // The entry trace is written unconditionally.
         traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1.ToString() + ") - Entry");

         // The result starts at success.
         Int32 result = OPOS_SUCCESS;
         // Both error fields are reset for this call.
         clearErrorCodes();
         try
         {
            #region Log
            if (traceLogger.isActive())
            {
               traceLogger.Write(TraceLevel.Verbose, "checkHealth(arg1)", "Calling remotableService.checkHealth(arg1)");
            }
            #endregion

            // The level is passed through unchanged; the resulting text is read later through
            // GetPropertyString with PIDXGen_CheckHealthText.
            remoteableService.checkHealth (arg1);
         }
         catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException pose)
         {
            // The exception's codes are copied into both error fields.
            result = pose.ErrorCode;
            resultCode = result;
            resultCodeExtended = pose.ErrorCodeExtended;
            #region Log
            if (traceLogger.isActive())
            {
               // The error trace records both codes.
               traceLogger.Write(TraceLevel.Error, "checkHealth(arg1)", "POSException calling remotableService.checkHealth(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            #endregion
         }
         catch(Exception e)
         {
            #region Log
            if (traceLogger.isActive())
            {
               traceLogger.Write(TraceLevel.Error, "checkHealth(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
            }
            #endregion
            // Both the result and resultCode get the generic failure code.
            result = OPOS_Constants.OPOS_E_FAILURE;
            resultCode = result;
         }


         #region Log
         // The exit trace is written unconditionally.
         traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1.ToString() + ") - Returning " + result);
         #endregion
         return result;
      }

      /// <summary>
      /// Claims the remote device, waiting up to the given timeout as the remote claim handles it.
      /// Only PointOfServiceException is caught here.
      /// </summary>
      public int ClaimDevice(int timeout)
      {
         #region Log
         if (traceLogger.isActive())
         {
             traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + timeout.ToString() + ") - Entry");
         }
         #endregion

         // Claim returns success unless the remote call throws.
         Int32 result = OPOS_SUCCESS;
         // Both error fields are reset for this call.
         clearErrorCodes();

         try
         {
            #region Log
            if (traceLogger.isActive())
            {
               traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "Calling remotableService.claim()");
            }
            #endregion

            // The timeout is passed through unchanged.
            remoteableService.claim(timeout);
         }
         catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException pose)
         {
            // The exception's codes are copied into both error fields.
            result = pose.ErrorCode;
            resultCode = result;
            resultCodeExtended = pose.ErrorCodeExtended;
            #region Log
            if (traceLogger.isActive())
            {
               // The error trace records both codes.
               traceLogger.Write(TraceLevel.Error, "ClaimDevice", "POSException calling remotableService.claim(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            #endregion
         }

         #region Log
         if (traceLogger.isActive())
         {
             // The exit trace logs the timeout and the result.
             traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + timeout.ToString() + ") - returning " + result);
         }
         #endregion
         return result;
      }

      /// <summary>
      /// Forwards a statistics reset after decoding arg1 through the binary converter. This method
      /// follows the same error rules as UpdateStatistics.
      /// </summary>
      public int ResetStatistics(String arg1)
      {
         // The entry trace is written unconditionally.
         traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1.ToString() + ") - Entry");

         // The result starts at success.
         Int32 result = OPOS_SUCCESS;
         // Both error fields are reset for this call.
         clearErrorCodes();
         try
         {
            #region Log
            if (traceLogger.isActive())
            {
               traceLogger.Write(TraceLevel.Verbose, "resetStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1))");
            }
            #endregion

            // Decoding inside the try block means a conversion failure becomes OPOS_E_FAILURE.
            remoteableService.resetStatistics (binaryConverter.DecodeToString(arg1));
         }
         catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException pose)
         {
            // The exception's codes are copied into both error fields.
            result = pose.ErrorCode;
            resultCode = result;
            resultCodeExtended = pose.ErrorCodeExtended;
            #region Log
            if (traceLogger.isActive())
            {
               // The error trace records both codes.
               traceLogger.Write(TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            #endregion
         }
         catch(Exception e)
         {
            #region Log
            if (traceLogger.isActive())
            {
               traceLogger.Write(TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
            }
            #endregion
            // Both the result and resultCode get the generic failure code.
            result = OPOS_Constants.OPOS_E_FAILURE;
            resultCode = result;
         }


         #region Log
         // The exit trace is written unconditionally.
         traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1.ToString() + ") - Returning " + result);
         #endregion
         return result;
      }

      /// <summary>
      /// Forwards both integer arguments unchanged to waitForKeylockChange, so the call returns
      /// only when the remote side does. Remote POS errors keep their codes; anything else becomes
      /// OPOS_E_FAILURE.
      /// </summary>
      public int WaitForKeylockChange(int arg1, int arg2)
      {
          // The entry trace is written unconditionally.
          traceLogger.Write(TraceLevel.Verbose, "WaitForKeylockChange", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Entry");

         // The result starts at success.
         Int32 result = OPOS_SUCCESS;
         // Both error fields are reset for this call.
         clearErrorCodes();
         try
         {
            #region Log
            if (traceLogger.isActive())
            {
               traceLogger.Write(TraceLevel.Verbose, "waitForKeylockChange(arg1, arg2)", "Calling remotableService.waitForKeylockChange(arg1, arg2)");
            }
            #endregion

            // Both arguments pass through without any conversion.
            remoteableService.waitForKeylockChange (arg1, arg2);
         }
         catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException pose)
         {
            // The exception's codes are copied into both error fields.
            result = pose.ErrorCode;
            resultCode = result;
            resultCodeExtended = pose.ErrorCodeExtended;
            #region Log
            if (traceLogger.isActive())
            {
               // The error trace records both codes.
               traceLogger.Write(TraceLevel.Error, "waitForKeylockChange(arg1, arg2)", "POSException calling remotableService.waitForKeylockChange(arg1, arg2), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            #endregion
         }
         catch(Exception e)
         {
            #region Log
            if (traceLogger.isActive())
            {
               traceLogger.Write(TraceLevel.Error, "waitForKeylockChange(arg1, arg2)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
            }
            #endregion
            // Both the result and resultCode get the generic failure code.
            result = OPOS_Constants.OPOS_E_FAILURE;
            resultCode = result;
         }


         #region Log
         // The exit trace is written unconditionally.
         traceLogger.Write(TraceLevel.Verbose, "WaitForKeylockChange", "(" + arg1.ToString() + ", " + arg2.ToString() + ") - Returning " + result);
         #endregion
         return result;
      }

      /// <summary>
      /// Forwards a firmware update after decoding arg1 through the binary converter, under the
      /// same error rules as the statistics methods.
      /// </summary>
      public int UpdateFirmware(String arg1)
      {
         // The entry trace is written unconditionally.
         traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1.ToString() + ") - Entry");

         // The result starts at success.
         Int32 result = OPOS_SUCCESS;
         // Both error fields are reset for this call.
         clearErrorCodes();
         try
         {
            #region Log
            if (traceLogger.isActive())
            {
               traceLogger.Write(TraceLevel.Verbose, "updateFirmware(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1))");
            }
            #endregion

            // Decoding inside the try block means a conversion failure becomes OPOS_E_FAILURE.
            remoteableService.updateFirmware (binaryConverter.DecodeToString(arg1));
         }
         catch(ibm.pos.serviceobjects.exceptions.PointOfServiceException pose)
         {
            // The exception's codes are copied into both error fields.
            result = pose.ErrorCode;
            resultCode = result;
            resultCodeExtended = pose.ErrorCodeExtended;
            #region Log
            if (traceLogger.isActive())
            {
               // The error trace records both codes.
               traceLogger.Write(TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            #endregion
         }
         catch(Exception e)
         {
            #region Log
            if (traceLogger.isActive())
            {
               traceLogger.Write(TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
            }
            #endregion
            // Both the result and resultCode get the generic failure code.
            result = OPOS_Constants.OPOS_E_FAILURE;
            resultCode = result;
         }


         #region Log
         // The exit trace is written unconditionally.
         traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1.ToString() + ") - Returning " + result);
         #endregion
         return result;
      }

      /// <summary>
      /// Records the COM control's freeze request and sets the remote flag to the OR of this
      /// request and the FreezeEvents property. For example, COFreezeEvents(true) while
      /// freezeEvents is false freezes the remote side, and COFreezeEvents(false) then unfreezes it
      /// only if freezeEvents is also false. The method returns success without catching
      /// exceptions.
      /// </summary>
      public int COFreezeEvents(bool Freeze)
      {
         #region Log
         if (traceLogger.isActive())
         {
             traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", "(" + Freeze.ToString() + ")");
         }
         #endregion

         // The request is kept so a later call can combine it again.
         coFreezeEvents = Freeze;

         // Force queued up events to be sent to MCS
         remoteableService.FreezeEvents = coFreezeEvents || freezeEvents;

         #region Log
         if (traceLogger.isActive())
         {
             traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", string.Format("opened = {0}", opened));
         }
         #endregion

         // Success is returned without reading back the remote flag.
         return OPOS_SUCCESS;
      }

      /// <summary>
      /// Returns the outcome of the latest OpenService without calling the remote side.
      /// </summary>
      public int GetOpenResult()
      {
         #region Log
         if (traceLogger.isActive())
         {
             traceLogger.Write(TraceLevel.Verbose, "GetOpenResult", "Returning = " + openResult);
         }
         #endregion

         // The value is 0 or 450 as set by OpenService, or 0 if no open was attempted.
         return openResult;
      }

      #endregion

      /// <summary>
      /// Resets both error fields to zero so they describe only the call that follows; most public
      /// methods call this first.
      /// </summary>
      private void clearErrorCodes()
      {
         resultCode         = OPOS_SUCCESS;
         resultCodeExtended = OPOS_SUCCESS;
      }

      /// <summary>
      /// Returns the numeric property named by PropIndex. The two result-code properties come from
      /// local fields, BinaryConversion from the converter, and the rest from the remote proxy,
      /// with booleans mapped to 1 or 0. A PointOfServiceException stores its codes and returns 0,
      /// and an unknown index sets resultCode to 106 and returns 0.
      /// </summary>
      public int GetPropertyNumber(int PropIndex)
      {
         // Reading ResultCode or ResultCodeExtended must not clear them, or the control could
         // never see the codes of the previous call; every other read starts from cleared codes.
         if( (int)OPOS_Keylock.PIDX_ResultCode != PropIndex && (int)OPOS_Keylock.PIDX_ResultCodeExtended != PropIndex)
         {
            clearErrorCodes();
         }

         #region Log
         if( traceLogger.isActive())
         {
            // The trace shows both the raw index and its enum name.
            traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "GetPropertyNumber", "(" + PropIndex + " - " + (OPOS_Keylock)PropIndex + ") - Entry");
         }
         #endregion

         // The index is cast to OPOS_Keylock, so unknown values reach the default branch.
         switch( (OPOS_Keylock) PropIndex)
         {
            case OPOS_Keylock.PIDX_ResultCode:
               // This is the code left by the most recent operation.
               return resultCode;
            case OPOS_Keylock.PIDX_ResultCodeExtended:
               // This is the extended code left by the most recent operation.
               return resultCodeExtended;
            case OPOS_Keylock.PIDX_BinaryConversion:
               // The converter's mode is read locally, without a remote call.
               return (int)binaryConverter.BinaryConversion;
            case OPOS_Keylock.PIDX_FreezeEvents:
               try{
                  // The remote flag reflects whatever COFreezeEvents or SetPropertyNumber last set
                  // on the remote side.
                  if(remoteableService.FreezeEvents)
                     return 1;
                  else
                     return 0;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "FreezeEvents", "POSException calling remotableService.FreezeEvents(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               // On failure the codes are kept and 0 is returned, as in every remote case here.
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            case OPOS_Keylock.PIDX_State:
               try{
                  // The device state is read straight from the remote side.
                  return remoteableService.State;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "State", "POSException calling remotableService.State(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            case OPOS_Keylock.PIDX_CapKeylockType:
               try{
                  // The key lock type capability is returned unchanged.
                  return remoteableService.CapKeylockType;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "CapKeylockType", "POSException calling remotableService.CapKeylockType(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            case OPOS_Keylock.PIDX_Claimed:
               try{
                  // true maps to 1 and false maps to 0.
                  if(remoteableService.Claimed)
                     return 1;
                  else
                     return 0;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "Claimed", "POSException calling remotableService.Claimed(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            case OPOS_Keylock.PIDX_DeviceServiceVersion:
               try{
                  // The service version is passed through as the remote side reports it.
                  return remoteableService.DeviceServiceVersion;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "DeviceServiceVersion", "POSException calling remotableService.DeviceServiceVersion(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            case OPOS_Keylock.PIDX_PowerNotify:
               try{
                  // The power notify setting is read back from the remote side.
                  return remoteableService.PowerNotify;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            case OPOS_Keylock.PIDX_CapUpdateFirmware:
               try{
                  // The firmware update capability is mapped to 1 or 0.
                  if(remoteableService.CapUpdateFirmware)
                     return 1;
                  else
                     return 0;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "CapUpdateFirmware", "POSException calling remotableService.CapUpdateFirmware(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            case OPOS_Keylock.PIDX_KeyPosition:
               try{
                  // The key position is returned as the remote keylock reports it.
                  return remoteableService.KeyPosition;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "KeyPosition", "POSException calling remotableService.KeyPosition(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            case OPOS_Keylock.PIDX_DeviceEnabled:
               try{
                  // The enabled state is mapped to 1 or 0.
                  if(remoteableService.DeviceEnabled)
                     return 1;
                  else
                     return 0;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            case OPOS_Keylock.PIDX_CapPowerReporting:
               try{
                  // The power reporting capability is passed through unchanged.
                  return remoteableService.CapPowerReporting;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "CapPowerReporting", "POSException calling remotableService.CapPowerReporting(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            case OPOS_Keylock.PIDX_PowerState:
               try{
                  // The power state is read from the remote side.
                  return remoteableService.PowerState;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "PowerState", "POSException calling remotableService.PowerState(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            case OPOS_Keylock.PIDX_CapCompareFirmwareVersion:
               try{
                  // The firmware comparison capability is mapped to 1 or 0.
                  if(remoteableService.CapCompareFirmwareVersion)
                     return 1;
                  else
                     return 0;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "CapCompareFirmwareVersion", "POSException calling remotableService.CapCompareFirmwareVersion(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            case OPOS_Keylock.PIDX_PositionCount:
               try{
                  // The number of key positions is passed through.
                  return remoteableService.PositionCount;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "PositionCount", "POSException calling remotableService.PositionCount(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            case OPOS_Keylock.PIDX_CapStatisticsReporting:
               try{
                  // The statistics reporting capability is mapped to 1 or 0.
                  if(remoteableService.CapStatisticsReporting)
                     return 1;
                  else
                     return 0;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "CapStatisticsReporting", "POSException calling remotableService.CapStatisticsReporting(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            case OPOS_Keylock.PIDX_CapUpdateStatistics:
               try{
                  // The statistics update capability is mapped to 1 or 0.
                  if(remoteableService.CapUpdateStatistics)
                     return 1;
                  else
                     return 0;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
               #region Log
               if (traceLogger.isActive()){
                   traceLogger.Write(TraceLevel.Error, "CapUpdateStatistics", "POSException calling remotableService.CapUpdateStatistics(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
               }
               #endregion
               resultCode = pose.ErrorCode;
               resultCodeExtended = pose.ErrorCodeExtended;
               return 0;
            }
            default:
            {
               // An unknown index sets resultCode without making a remote call.
               resultCode = 106;
               return 0;
            }
         }
      }

      /// <summary>
      /// Sets the numeric property named by PropIndex. BinaryConversion is set locally after a
      /// health probe; FreezeEvents, PowerNotify and DeviceEnabled go to the remote proxy, with
      /// nonzero meaning true; any other index sets resultCode to 106. The method returns nothing,
      /// so the control must read ResultCode to learn the outcome.
      /// </summary>
      public void SetPropertyNumber(int PropIndex, int Number)
      {
         // Clearing first means a successful set leaves ResultCode at zero.
         clearErrorCodes();

         #region Log
         if(traceLogger.isActive())
            traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex + " - " + (OPOS_Keylock)PropIndex  + ", " + Number + ") - Entry");
         #endregion
         // The index is cast to OPOS_Keylock, so unknown values reach the default branch.
         switch( (OPOS_Keylock) PropIndex)
         {
            case OPOS_Keylock.PIDX_BinaryConversion:
               try
               {
                  Int32 result;

                  // CheckHealth(1) serves as a probe and overwrites the error fields; a result of
                  // 0, 103 or 105 lets the change go ahead.
                  result = CheckHealth(1);

                  // Only the three codes listed below allow the mode change.
                  switch(result)
                  {
                     case OPOS_SUCCESS:
                     case 103:
                     case 105:
                        {
                           // The codes CheckHealth left behind are cleared, so an accepted change
                           // reads back as success.
                           resultCode = OPOS_SUCCESS;
                           resultCodeExtended = OPOS_SUCCESS;

                           // Number is cast straight to the enum, so the converter receives
                           // whatever value the caller sent.
                           binaryConverter.BinaryConversion = (OPOS_BinaryConversion)Number;
                           break;
                        }
                     default:
                        {
                           // Any other probe result is reported through resultCode, and the mode
                           // stays unchanged.
                           resultCode = result;
                        }
                        break;
                  }
               }
               catch(BinaryConverterException bce)
               {
                  // A converter that rejects the mode reports its own codes here.
                  resultCode = bce.ErrorCode;
                  resultCodeExtended = bce.ErrorCodeExtended;
                  #region Log
                  if (traceLogger.isActive())
                  {
                     // The error trace records both codes.
                     traceLogger.Write(TraceLevel.Error, "SetPropertyNumber", "BinaryConverterException, resultCode = " + resultCode + " extended = " + resultCodeExtended);
                  }
                  #endregion
               }
               break;

            case OPOS_Keylock.PIDX_FreezeEvents:
               // Any nonzero Number means freeze.
               if(Number != 0)
                  freezeEvents = true;
               else
                  freezeEvents = false;

               // Force MCS queued up events to be sent to MCS
               remoteableService.FreezeEvents = freezeEvents;
               // The remote flag receives freezeEvents, and the value is kept for COFreezeEvents
               // to OR in later.
               break;
            case OPOS_Keylock.PIDX_PowerNotify:
               try{
                  // Number is passed to the remote side unchecked.
                  remoteableService.PowerNotify = Number;

               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
                  // The exception's codes are stored for the control to read.
                  resultCode = pose.ErrorCode;
                  resultCodeExtended = pose.ErrorCodeExtended;
                  #region Log
                  if (traceLogger.isActive()){
                      // The error trace records both codes.
                      traceLogger.Write(TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                  }
                  #endregion
               }
               break;
            case OPOS_Keylock.PIDX_DeviceEnabled:
               try{
                  // Any nonzero Number enables the device.
                  if(Number != 0)
                     remoteableService.DeviceEnabled = true;
                  else
                     remoteableService.DeviceEnabled = false;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
                  // The exception's codes are stored for the control to read.
                  resultCode = pose.ErrorCode;
                  resultCodeExtended = pose.ErrorCodeExtended;
                  #region Log
                  if (traceLogger.isActive()){
                      // The error trace records both codes.
                      traceLogger.Write(TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
                  }
                  #endregion
               }
               break;
            default:
               // An unknown index sets resultCode without making a remote call.
               resultCode = 106;
               break;
         }

         #region Log
         if(traceLogger.isActive())
            traceLogger.Write( System.Diagnostics.TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex + " - " + (OPOS_Keylock)PropIndex  + ", " + Number + ") - Exit");
         #endregion
      }

      /// <summary>
      /// Returns the string property named by PropIndex from the remote proxy, clearing the error
      /// codes for each known index. Failures store their codes and return the text "[Error]", and
      /// an unknown index sets resultCode to 106 and returns the same text.
      /// </summary>
      public String GetPropertyString(int PropIndex)
      {
         // Holds a remote string briefly so it can be traced before being returned.
         String previousString;
         // Used only to build the electronic key value string.
         System.Text.StringBuilder stringValue;


         #region Log
         if(traceLogger.isActive())
            traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "(" + PropIndex + " - " + (OPOS_Keylock)PropIndex + ") - Entry");
         #endregion

         // Initialize the retrieved string object for a proper set of conditions
         stringValue = new System.Text.StringBuilder();

         // The index is cast to OPOS_Keylock, so unknown values reach the default branch.
         switch( (OPOS_Keylock) PropIndex)
         {

            // Get Props
            //
            case OPOS_Keylock.PIDXGen_CheckHealthText:
               // Each known case clears the codes itself, so the default branch leaves them as
               // they were.
               clearErrorCodes();
               try
               {
                  // This is the text from the most recent health check.
                  previousString = remoteableService.CheckHealthText;
                  #region Log
                     if(traceLogger.isActive())
                        traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + previousString);
                  #endregion
                     // The remote string is returned unchanged.
                     return previousString;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
                  #region Log
                  if (traceLogger.isActive()){
                      traceLogger.Write(TraceLevel.Error, "CheckHealthText", "POSException calling remotableService.CheckHealthText(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
                  }
                  #endregion
                  resultCode = pose.ErrorCode;
                  resultCodeExtended = pose.ErrorCodeExtended;
                  // The fixed text "[Error]" is returned so the caller still receives a string.
                  return "[Error]";
               }
            case OPOS_Keylock.PIDXGen_DeviceServiceDescription:
               clearErrorCodes();
               try
               {
                  // The service description comes straight from the remote side.
                  previousString = remoteableService.DeviceServiceDescription;
                  #region Log
                     if(traceLogger.isActive())
                        traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + previousString);
                  #endregion
                     return previousString;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
                  #region Log
                  if (traceLogger.isActive()){
                      traceLogger.Write(TraceLevel.Error, "DeviceServiceDescription", "POSException calling remotableService.DeviceServiceDescription(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
                  }
                  #endregion
                  resultCode = pose.ErrorCode;
                  resultCodeExtended = pose.ErrorCodeExtended;
                  return "[Error]";
               }
            case OPOS_Keylock.PIDXKeylock_ElectronicKeyValue:
               clearErrorCodes();
               try
               {
                  // The key value arrives as a byte array.
                  byte[] electronicKeyValue = remoteableService.ElectronicKeyValue;
                  foreach (byte b in electronicKeyValue)
                  {
                     // Each byte becomes the char with the same value, without any code page; for
                     // example the bytes 65 and 66 become "AB", and a byte of 200 becomes U+00C8.
                     stringValue.Append((char) b);
                  }
                     // The string length equals the number of bytes.
                     return stringValue.ToString();
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
                  #region Log
                  if (traceLogger.isActive()){
                      traceLogger.Write(TraceLevel.Error, "ElectronicKeyValue", "POSException calling remotableService.ElectronicKeyValue(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
                  }
                  #endregion
                  resultCode = pose.ErrorCode;
                  resultCodeExtended = pose.ErrorCodeExtended;
                  return "[Error]";
               }
            case OPOS_Keylock.PIDXGen_PhysicalDeviceName:
               clearErrorCodes();
               try
               {
                  // The physical device name comes straight from the remote side.
                  previousString = remoteableService.PhysicalDeviceName;
                  #region Log
                     if(traceLogger.isActive())
                        traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + previousString);
                  #endregion
                     return previousString;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
                  #region Log
                  if (traceLogger.isActive()){
                      traceLogger.Write(TraceLevel.Error, "PhysicalDeviceName", "POSException calling remotableService.PhysicalDeviceName(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
                  }
                  #endregion
                  resultCode = pose.ErrorCode;
                  resultCodeExtended = pose.ErrorCodeExtended;
                  return "[Error]";
               }
            case OPOS_Keylock.PIDX_PhysicalDeviceDescription:
               clearErrorCodes();
               try
               {
                  // The physical device description comes straight from the remote side.
                  previousString = remoteableService.PhysicalDeviceDescription;
                  #region Log
                     if(traceLogger.isActive())
                        traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + previousString);
                  #endregion
                     return previousString;
               }catch( ibm.pos.serviceobjects.exceptions.PointOfServiceException pose){
                  #region Log
                  if (traceLogger.isActive()){
                      traceLogger.Write(TraceLevel.Error, "PhysicalDeviceDescription", "POSException calling remotableService.PhysicalDeviceDescription(), ErrorCode = " + pose.ErrorCode + " ErrorCodeExtended = " + pose.ErrorCodeExtended);
                  }
                  #endregion
                  resultCode = pose.ErrorCode;
                  resultCodeExtended = pose.ErrorCodeExtended;
                  return "[Error]";
               }
            default :
               // An unknown index sets resultCode without clearing resultCodeExtended.
               resultCode = 106;
               return "[Error]";
         }
      }

      /// <summary>
      /// This setter accepts no index: it clears the codes, then sets resultCode to 106 whatever
      /// PropIndex and String hold.
      /// </summary>
      public void SetPropertyString(int PropIndex, String String)
      {
         clearErrorCodes();

         // No string property of this service object can be set.
         resultCode = 106;
      }

   }
}  // End of namespace
