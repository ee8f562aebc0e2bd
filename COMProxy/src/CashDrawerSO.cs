/*
 * Exposes a cash drawer to COM clients by forwarding each call over .NET remoting to a CashDrawer
 * in a separate device service, and turns its PointOfServiceException failures into integer result
 * codes. The constructor registers an IPC channel when the runtime has one and a loopback TCP
 * channel otherwise. It then activates the remote object, sponsors its lease, and chains the
 * object's status-update and DirectIO events through wrapper objects into local handlers. Those
 * handlers queue each event, numbered from a shared counter, for the COM object that OpenService
 * stores, so OpenService must run first. CloseService undoes the event chains and the sponsorship.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Runtime.Remoting.Lifetime;
using System.Collections;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Activation;
using System.Diagnostics;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.events;
using ibm.pos.serviceobjects.constants;
using ibm.pos.serviceobjects.exceptions;


namespace COMProxy
{
  /// <summary>
  /// COM clients create this class by the ProgId given here. Every ICashDrawer call the client
  /// makes lands on one instance, which creates its remote CashDrawer once, in the constructor.
  /// </summary>
  [ProgId("IBM.SDICashDrawerSO")]
  public class CashDrawerSO : ICashDrawer
  {



    /// <summary>
    /// COM object passed to OpenService. Both event handlers hand it to SendEventToMCS as the
    /// target of each queued event, so it must be set before the first event is handled.
    /// </summary>
    private object coInterface;
    /// <summary>
    /// Proxy to the CashDrawer in the device service. It is created in the constructor and set to
    /// null by CloseService, and every forwarding method calls through it.
    /// </summary>
    private CashDrawer remoteableService;
    /// <summary>
    /// Outcome of the last operation, reset by clearErrorCodes and returned through
    /// GetPropertyNumber. RetrieveStatistics also passes it by reference, so the remote call can
    /// write it directly.
    /// </summary>
    private int resultCode = OPOS_Constants.OPOS_SUCCESS;
    private int resultCodeExtended = 0;
    /// <summary>
    /// Set only by OpenService: OPOS_SUCCESS when the remote open succeeded and 450 otherwise.
    /// GetOpenResult returns it, and it stays 0 until OpenService runs.
    /// </summary>
    private int openResult;
    /// <summary>
    /// Decodes strings arriving from the application before they go to the remote object, and
    /// encodes strings coming back. Its BinaryConversion setting is read and written through the
    /// numeric property methods.
    /// </summary>
    private BinaryConverter binaryConverter;
    /// <summary>
    /// Renews the remote object's lease while this proxy is in use; CloseService unregisters and
    /// closes it.
    /// </summary>
    private ClientSponsor sponsor;
    /// <summary>
    /// Freeze request made through COFreezeEvents. It is kept apart from freezeEvents, which the
    /// application sets through SetPropertyNumber, and COFreezeEvents pushes the OR of the two to
    /// the remote object.
    /// </summary>
    private bool coFreezeEvents;
    private bool freezeEvents;
    /// <summary>
    /// True only after a successful OpenService and until CloseService unregisters the sponsor. The
    /// finalizer uses it to decide whether to close.
    /// </summary>
    private bool opened = false;
    private TraceLogger traceLogger;
    /// <summary>
    /// Channel registered by the constructor: either an IpcChannel built by reflection or a
    /// TcpChannel.
    /// </summary>
    private IChannel theChannel;
    /// <summary>
    /// Process hosting this proxy; its Id goes to the remote open call in OpenService.
    /// </summary>
    private Process OPOSAppProcess;
    /// <summary>
    /// Sits between the remote object's statusUpdateEvents and onStatusUpdate; directIOEventWrapper
    /// below plays the same part for DirectIO events.
    /// </summary>
    private StatusUpdateEventWrapper statusUpdateEventWrapper;
    private DirectIOEventWrapper directIOEventWrapper;

    /// <summary>
    /// Shared by both event handlers, which each increment it before queueing. Events are therefore
    /// numbered 1, 2, 3 in the order they are handled, whatever their kind.
    /// </summary>
    private uint sequenceNumber = 0;
    public uint SequenceNumber
    {
      get { return sequenceNumber; }
      set { this.sequenceNumber = value; }
    }

    /// <summary>
    /// Created lazily by whichever handler runs first, then kept for the rest of the object's life.
    /// </summary>
    private GenericEventsQueue eventsQueue = null;

    /// <summary>
    /// Sets up all remoting before any ICashDrawer call, in this order: tracing, the current
    /// process, the binary converter, the channel, the remote CashDrawer, its lease sponsor and the
    /// two event chains. Each step uses what the earlier ones built; for example, activation needs
    /// the URL that channel selection fills in.
    /// </summary>
    public CashDrawerSO()
    {
      traceLogger = new TraceLogger();
      // Tracing starts under the generic "CashDrawer" class with no device name, because the name
      // is known only when OpenService initialises tracing again with the real class and device.
      traceLogger.InitializeTrace("CashDrawer", String.Empty);

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CashDrawerSO", "Remoting Started ...");

      opened = false;
      try
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, ToString(), "Get Current Process:");

        OPOSAppProcess = Process.GetCurrentProcess();

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, ToString(), "Current Process: " + OPOSAppProcess.Id.ToString());

      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, ToString(), "Exception: " + e.Message);

        // If the current process cannot be read, construction stops here, leaving binaryConverter,
        // the channel, remoteableService and the event wrappers unset.
        return;
      }

      binaryConverter = new BinaryConverter(traceLogger);

      // **************************************************************************************
      // The following section registers the remoting channel used for communication between
      // the device service and this proxy object.
      //
      // An IPC channel is used when it is available; otherwise it falls back to a TCP channel.
      // **************************************************************************************

      // Create a binary server, client provider and properties as hash table  
      BinaryClientFormatterSinkProvider cp = new BinaryClientFormatterSinkProvider();
      // TypeFilterLevel.Full on the server formatter lets incoming remoting messages carry
      // delegates and object references. The event subscriptions further down pass handlers across
      // the channel so the remote object can call back into this process.
      BinaryServerFormatterSinkProvider sp = new BinaryServerFormatterSinkProvider();
      sp.TypeFilterLevel = TypeFilterLevel.Full;

      // One dictionary feeds whichever channel is built; the IPC branch and the TCP branch each
      // fill in their own keys.
      IDictionary properties = new Hashtable();
      // Holds the single activation URL, filled by whichever channel branch runs and used by
      // Activator.CreateInstance below.
      UrlAttribute[] urlAttr = new UrlAttribute[1];

      // determine if IPC can be supported
      bool foundIpc = false;

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CashDrawerSO", "Remoting is choosing channel ...");

      // If the AIP_OPOS_FORCE_TCP environment variable is ON, skip the check for availability of IPC
      string force_tcpchannel = Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_TCP");
      // The comparison ignores case, so "ON", "on" or "On" all force TCP. Any other value, or no
      // variable at all, lets the IPC search run.
      if ((force_tcpchannel != null) && (String.Compare(force_tcpchannel, "ON", true) == 0))
      {
        foundIpc = false;

        if (traceLogger.isActive())
        {
          traceLogger.Write(TraceLevel.Verbose, "CashDrawerSO", "AIP_OPOS_FORCE_TCP is ON");
          Console.WriteLine("AIP_OPOS_FORCE_TCP is ON");
        }
      }
      else
      {

        // Find IPC channel from Assembly.  If availabile, use it with random portname.
        foreach (Type t in typeof(TcpChannel).Assembly.GetTypes())
        {
          // IpcChannel is looked up by name among the types of the assembly that holds TcpChannel,
          // then built by reflection. The loop stops at the first match; if no such type exists,
          // foundIpc stays false and the TCP branch below runs.
          if (t.Name.Equals("IpcChannel"))
          {
            foundIpc = true;

            // Generate portname as GUID.  The point is to make unpredictable name. Unpredictable name/port can be used to be secured.
            var guid = Guid.NewGuid();
            // A fresh GUID per instance becomes this process's IPC port name, so proxies in
            // different processes do not ask for the same port.
            String randomPortname = guid.ToString();

            // Set the properties
            properties["name"] = "POSServiceChannel";
            properties["portName"] = randomPortname;
            properties["typeFilterLevel"] = "Full";
            // Sets which group may connect to the IPC port, using the value
            // SID.getRegionalEveryoneFromSID returns; that value is also written to the trace
            // below.
            properties["authorizedGroup"] = ibm.pos.serviceobjects.SID.getRegionalEveryoneFromSID();

            // Create and register the remote.            
            Object[] chanparams = { properties, cp, sp };
            // The three arguments select the IpcChannel constructor taking a properties
            // dictionary, a client sink provider and a server sink provider. This is the same
            // shape as the TcpChannel constructor used in the fallback.
            theChannel = (IChannel)Activator.CreateInstance(t, chanparams);
            // The remote object is reached at the device service's own IPC port, POSService, under
            // the object URI IBMPOSServices; only this process's listening port name is random.
            urlAttr[0] = new UrlAttribute("ipc://POSService/IBMPOSServices");

            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Verbose, "CashDrawerSO", "authorizedGroup = " + properties["authorizedGroup"]);
            break;
          }
        }
      }

      //  IPC is NOT available ... fall back to TCP
      if (foundIpc == false)
      {
        // Port 0 lets the channel listen on any free port the system assigns, and
        // rejectRemoteRequests limits the listener to calls from this machine.
        properties["port"] = 0x0;
        properties["rejectRemoteRequests"] = true;
        string randomPortname = Guid.NewGuid().ToString();
        // A GUID channel name keeps this TcpChannel from clashing by name with any channel already
        // registered in the process.
        properties["name"] = randomPortname;
        properties["typeFilterLevel"] = TypeFilterLevel.Full;
        theChannel = new TcpChannel(properties, cp, sp);
        // Unlike the IPC path, the TCP path reaches the service at the fixed loopback port 8051
        // with the same object URI.
        urlAttr[0] = new UrlAttribute("tcp://127.0.0.1:8051/IBMPOSServices");
      }

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CashDrawerSO", "IPCFound = " + foundIpc.ToString());

      // register channel
      try
      {
        // ensureSecurity is false, so the channel asks for no encryption or authentication.
        ChannelServices.RegisterChannel(theChannel, false);
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "CashDrawerSO", "Channel " + theChannel.ChannelName + " has been registered");
      }
      catch (RemotingException ex)
      {
        // Registration throws RemotingException when a channel with the same name is already
        // registered. This happens for the fixed IPC name POSServiceChannel if a second proxy is
        // built in this process; construction then carries on with the channels already
        // registered.
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "CashDrawerSO", "Channel " + theChannel.ChannelName + " was already registered");
      }

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CashDrawerSO", "Number of Registered Channels = " + ChannelServices.RegisteredChannels.Length);

      // The listing only feeds the trace; nothing else reads regChannels.
      IChannel[] regChannels = ChannelServices.RegisteredChannels;
      foreach (var channel in regChannels)
      {
        if (traceLogger.isActive())
        {
          traceLogger.Write(TraceLevel.Verbose, "CashDrawerSO", "Channel Name: " + channel.ChannelName);
          traceLogger.Write(TraceLevel.Verbose, "CashDrawerSO", "Channel Priority: " + channel.ChannelPriority);
        }
      }

      // **************************************************************************************
      // POSOSService Server Channel registration is completed
      // **************************************************************************************

      // *************************************************
      // Create POSService remoted object and client side
      // sponsor.
      // *************************************************

      Type typeRemoteObject = typeof(CashDrawer);

      // Find the assembly the type is in
      Assembly remoteAssembly = Assembly.GetAssembly(typeRemoteObject);

      // Create the instance of the remote object
      ObjectHandle localHandle;
      // The UrlAttribute makes this a client-activated creation. The service at that URL builds
      // the CashDrawer, named here by its assembly display name and type name, and the returned
      // handle wraps a proxy to it.
      localHandle = Activator.CreateInstance(remoteAssembly.ToString(), typeRemoteObject.ToString(), urlAttr);

      // Unwrap the remoteable service from the remoting wrappers
      remoteableService = (CashDrawer)localHandle.Unwrap();

      // Create lifetime lease
      ILease lease = (ILease)remoteableService.GetLifetimeService();

      // Create a client sponsor to maintain the lifetime of the service object.
      sponsor = new ClientSponsor(new TimeSpan(0, 0, 1));

      // The sponsor is now attached to the remote object's lease and, whenever the lease asks,
      // renews it by the one-second interval given above.
      sponsor.Register(remoteableService);

      // Create wrapper object for events received from the remote status update event
      statusUpdateEventWrapper = new StatusUpdateEventWrapper();
      // Status updates take two hops: the remote statusUpdateEvents invokes the wrapper's
      // LocallyHandleStatusUpdate across the channel, and onStatusUpdate is subscribed to the
      // wrapper's LocalStatusUpdateDelegate.
      statusUpdateEventWrapper.LocalStatusUpdateDelegate += new StatusUpdateEvent(onStatusUpdate);
      remoteableService.statusUpdateEvents += new StatusUpdateEvent(statusUpdateEventWrapper.LocallyHandleStatusUpdate);

      // Create wrapper obbject for events received from the remote DirectIO event
      directIOEventWrapper = new DirectIOEventWrapper();
      // The same two-hop chain for DirectIO events, ending in onDirectIO.
      directIOEventWrapper.LocalDirectIODelegate += new DirectIOEvent(onDirectIO);
      remoteableService.directIOEvents += new DirectIOEvent(directIOEventWrapper.LocallyHandleDirectIO);

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CashDrawerSO", "Remoting completed.");

      // The trace listener is released once setup is logged; OpenService initialises tracing again
      // under the device's own class and name.
      traceLogger.ReleaseListener();
    }

    ~CashDrawerSO()
    {
      // Closes only if OpenService succeeded and CloseService has not yet cleared opened. Any
      // exception from closing is swallowed so it does not escape finalization.
      if (opened)
      {
        try
        {
          this.CloseService();
        }
        catch (Exception)
        {
        }
      }
    }

    //**********************  Event Processing Methods ************************//

    /**
	* processes Status Update Event and fires onStatusUpdateEvent() to the POS application
	**/
    private void onStatusUpdate(object o, StatusUpdateEventArgs arg)
    {
      // Packs the status value into a one-element argument array and queues it, under the next
      // sequence number, as an "SOStatusUpdate" event for the COM object stored by OpenService.
      // Delivery is left to the queue.
      Type componentClass = coInterface.GetType();

      object[] aobjMyParams = { new object() };
      string strMyDisplay;

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", " - Entry");

      aobjMyParams[(int)0] = arg.Status;
      strMyDisplay = "Status = " + aobjMyParams[(int)0].ToString();
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", strMyDisplay);

      // The counter advances before the event is built, so the very first event carries 1.
      ++this.SequenceNumber;
      // The DirectIO handler creates the queue the same way, so whichever event arrives first
      // makes the single queue both handlers use.
      if (eventsQueue == null)
        eventsQueue = new GenericEventsQueue();

      eventsQueue.Add(
              new SendEventToMCS(traceLogger, this.SequenceNumber,
              "SOStatusUpdate", coInterface, aobjMyParams));

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", " - Exit");
    }

    /**
	* processes DirectIO Event and fires onDirectIOEvent() to the POS application
	**/
    private void onDirectIO(object o, DirectIOEventArgs arg)
    {
      // Builds the three DirectIO event arguments (event number, data and a string) and queues
      // them as "SODirectIO" for the COM object. The sequence number comes from the same counter
      // as status updates; for example, after two status updates the next DirectIO event goes out
      // as number 3.
      Type componentClass;

      componentClass = coInterface.GetType();

      object[] aobjMyParams = { new object(), new object(), new object() };

      string strMyDisplay;

      byte[] data;

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onDirectIO", " - Entry");

      aobjMyParams[(int)0] = arg.EventNumber;
      aobjMyParams[(int)1] = arg.Data;
      // A missing blob is sent as an empty string. Otherwise the blob, cast to string, is turned
      // into bytes with the system default code page and passed through binaryConverter.Encode,
      // the same route DirectIO uses for its returned string.
      if (arg.Blob == null)
        aobjMyParams[(int)2] = string.Empty;
      else
      {
        data = System.Text.Encoding.Default.GetBytes((string)arg.Blob);
        aobjMyParams[(int)2] = binaryConverter.Encode(data);
      }
      strMyDisplay = "EventNumber = " + aobjMyParams[(int)0].ToString();
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onDirectIO", strMyDisplay);
      strMyDisplay = "Data = " + aobjMyParams[(int)1].ToString();
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onDirectIO", strMyDisplay);
      strMyDisplay = "String = " + aobjMyParams[(int)2].ToString();
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onDirectIO", strMyDisplay);

      ++this.SequenceNumber;
      if (eventsQueue == null)
        eventsQueue = new GenericEventsQueue();

      eventsQueue.Add(
            new SendEventToMCS(traceLogger, SequenceNumber,
           "SODirectIO", coInterface, aobjMyParams));

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onDirectIO", String.Format(" - Exit - Sequence:{0}", this.SequenceNumber));
    }

    /// <summary>
    /// Forwards to the remote retrieveStatistics, which fills arg1 with the statistics and receives
    /// resultCode and resultCodeExtended by reference. Only a PointOfServiceException is turned
    /// into a result code here; any other exception propagates to the COM caller.
    /// </summary>
    public int RetrieveStatistics(ref string arg1)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(arg1) - Entry");

      int result = OPOS_Constants.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "Calling remotableService.retrieveStatistics()");
        bool boolRetractValue;
        boolRetractValue = remoteableService.retrieveStatistics(ref arg1, ref resultCode, ref resultCodeExtended);
        // A false return means the remote side reported failure through the resultCode it just
        // wrote, so that code becomes the return value. For example, false with resultCode set to
        // OPOS_E_FAILURE makes this method return OPOS_E_FAILURE. A true return yields
        // OPOS_SUCCESS.
        if (boolRetractValue == false)
          result = resultCode;

      }
      catch (PointOfServiceException poe)
      {
        // The exception's codes replace both fields, so a later read of ResultCode or
        // ResultCodeExtended reports this failure.
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "RetrieveStatistics", "POSException calling remotableService.retrieveStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(" + arg1 + ") - returning " + result);
      return result;
    }

    /// <summary>
    /// Decodes the application's firmware string with binaryConverter, forwards it, and copies the
    /// comparison result, which the remote call leaves in a one-element array, back to arg2.
    /// </summary>
    public int CompareFirmwareVersion(string arg1, ref int arg2)
    {
      // The remote method takes the result through a ref int array, so arg2 is placed in a single
      // element here and read back after the call.
      int[] arg2Array = { arg2 };


      traceLogger.Write(TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1 + ", " + arg2 + ") - Entry");

      int result = OPOS_Constants.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "Calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)");
        remoteableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array);

      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "POSException calling remotableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        // Any exception other than PointOfServiceException maps to OPOS_E_FAILURE, with
        // resultCodeExtended left at the 0 set by clearErrorCodes.
        result = OPOS_Constants.OPOS_E_FAILURE;
        resultCode = result;
      }

      // Runs after both success and failure; if the remote call threw before writing, arg2 gets
      // back the value it came in with.
      arg2 = arg2Array[0];

      traceLogger.Write(TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1 + ", " + arg2 + ") - Returning " + result);
      return result;
    }

    /// <summary>
    /// Passes the four integers unchanged to the remote waitForDrawerClose and returns when it
    /// finishes. Failures map to result codes as in CompareFirmwareVersion.
    /// </summary>
    public int WaitForDrawerClose(int arg1, int arg2, int arg3, int arg4)
    {
      traceLogger.Write(TraceLevel.Verbose, "WaitForDrawerClose", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ") - Entry");

      int result = OPOS_Constants.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "waitForDrawerClose(arg1, arg2, arg3, arg4)", "Calling remotableService.waitForDrawerClose(arg1, arg2, arg3, arg4)");
        remoteableService.waitForDrawerClose(arg1, arg2, arg3, arg4);

      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "waitForDrawerClose(arg1, arg2, arg3, arg4)", "POSException calling remotableService.waitForDrawerClose(arg1, arg2, arg3, arg4), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "waitForDrawerClose(arg1, arg2, arg3, arg4)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = OPOS_Constants.OPOS_E_FAILURE;
        resultCode = result;
      }

      traceLogger.Write(TraceLevel.Verbose, "WaitForDrawerClose", "(" + arg1 + ", " + arg2 + ", " + arg3 + ", " + arg4 + ") - Returning " + result);
      return result;
    }

    /// <summary>
    /// Closes the remote device, then tears down in order the status-update chain, the DirectIO
    /// chain and the lease sponsorship, and finally drops the proxy. A PointOfServiceException from
    /// close() is recorded and returned but does not stop the teardown; other exceptions propagate
    /// before any of it. A second call finds remoteableService null, skips every step and returns
    /// OPOS_SUCCESS.
    /// </summary>
    public int CloseService()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - Entry");

      int result = OPOS_Constants.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "CloseService", "remoteableService = " + remoteableService);
        if (remoteableService != null)
        {
          if (traceLogger.isActive())
            traceLogger.Write(TraceLevel.Verbose, "CloseService", "Calling remotableService.close()");
          remoteableService.close();
        }

      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "CloseService", "POSException calling remotableService.close(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }

      // Unregister the events
      if (remoteableService != null)
        remoteableService.statusUpdateEvents -= new StatusUpdateEvent(statusUpdateEventWrapper.LocallyHandleStatusUpdate);
      // Each removal uses a new delegate for the same target and method, which .NET treats as
      // equal to the one added in the constructor, so the original subscription is the one
      // removed.
      if (statusUpdateEventWrapper != null)
        statusUpdateEventWrapper.LocalStatusUpdateDelegate -= new StatusUpdateEvent(onStatusUpdate);
      statusUpdateEventWrapper = null;

      if (remoteableService != null)
        remoteableService.directIOEvents -= new DirectIOEvent(directIOEventWrapper.LocallyHandleDirectIO);
      if (directIOEventWrapper != null)
        directIOEventWrapper.LocalDirectIODelegate -= new DirectIOEvent(onDirectIO);
      directIOEventWrapper = null;


      // Unregister the objects with the sponsor
      if (sponsor != null && remoteableService != null)
      {
        // opened is cleared only here, so the finalizer does not close again after a completed
        // teardown.
        opened = false;
        sponsor.Unregister(remoteableService);
        sponsor.Close();
        sponsor = null;
      }
      remoteableService = null;

      traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - returning " + result);
      return result;
    }

    /// <summary>
    /// Forwards to the remote release(). Only a PointOfServiceException becomes a result code;
    /// other exceptions propagate to the COM caller.
    /// </summary>
    public int ReleaseDevice()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "() - Entry");

      int result = OPOS_Constants.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "Calling remotableService.release()");
        remoteableService.release();

      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "ReleaseDevice", "POSException calling remotableService.release(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "() - returning " + result);
      return result;
    }

    /// <summary>
    /// Decodes the application's string with binaryConverter before passing it to the remote
    /// resetStatistics. Failures map to result codes as in the other forwarding methods.
    /// </summary>
    public int ResetStatistics(string arg1)
    {
      traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1 + ") - Entry");

      int result = OPOS_Constants.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "resetStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1))");
        remoteableService.resetStatistics(binaryConverter.DecodeToString(arg1));

      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.resetStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "resetStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = OPOS_Constants.OPOS_E_FAILURE;
        resultCode = result;
      }

      traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1 + ") - Returning " + result);
      return result;
    }

    /// <summary>
    /// Same decode-and-forward shape as ResetStatistics, calling the remote updateFirmware.
    /// </summary>
    public int UpdateFirmware(string arg1)
    {
      traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1 + ") - Entry");

      int result = OPOS_Constants.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "updateFirmware(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1))");
        remoteableService.updateFirmware(binaryConverter.DecodeToString(arg1));

      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateFirmware(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "updateFirmware(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = OPOS_Constants.OPOS_E_FAILURE;
        resultCode = result;
      }

      traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1 + ") - Returning " + result);
      return result;
    }

    /// <summary>
    /// Initialises tracing for the real device class and name, keeps the COM event target, and
    /// opens the named device in the remote service, identifying this process by its Id. The
    /// outcome goes to both the return value and openResult. The device name is given to
    /// binaryConverter whether or not the open succeeded.
    /// </summary>
    public int OpenService(string DeviceClass, string DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface)
    {
      // Change debug tracing class - 
      traceLogger.InitializeTrace(DeviceClass, DeviceName);

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface.ToString() + ") - Entry");

      // Stored before the remote open, so events raised once the device is open have a COM object
      // to be queued for.
      coInterface = COInterface;
      int result = OPOS_Constants.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "OpenService", "Calling remotableService.open()");
        // OPOSAppProcess is the process captured in the constructor.
        remoteableService.open(DeviceName, OPOSAppProcess.Id);
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "OpenService", "POSException calling remotableService.open(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "OpenService", "Exception Type: " + e.GetType().ToString() + " calling remotableService.open(), msg  = " + e.Message);
        result = OPOS_Constants.OPOS_E_FAILURE;
      }

      // openResult reports the open itself: OPOS_SUCCESS with opened set, or 450 for every
      // failure, whatever code the failure carried. For example, a PointOfServiceException with
      // code OPOS_E_FAILURE makes this method return that code but leaves openResult at 450.
      if (result == OPOS_Constants.OPOS_SUCCESS)
      {
        openResult = OPOS_Constants.OPOS_SUCCESS;
        opened = true;
      }
      else
        openResult = 450;

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "OpenService", "binaryConverter.setDeviceName(" + DeviceName + ")");
      binaryConverter.setDeviceName(DeviceName);

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface.ToString() + ") - returning " + result);
      return result;
    }
    /// <summary>
    /// Same decode-and-forward shape as ResetStatistics, calling the remote updateStatistics.
    /// </summary>
    public int UpdateStatistics(string arg1)
    {
      traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1 + ") - Entry");

      int result = OPOS_Constants.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "updateStatistics(binaryConverter.DecodeToString(arg1))", "Calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1))");
        remoteableService.updateStatistics(binaryConverter.DecodeToString(arg1));

      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "POSException calling remotableService.updateStatistics(binaryConverter.DecodeToString(arg1)), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "updateStatistics(binaryConverter.DecodeToString(arg1))", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = OPOS_Constants.OPOS_E_FAILURE;
        resultCode = result;
      }

      traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1 + ") - Returning " + result);
      return result;
    }
    /// <summary>
    /// Forwards the health-check level to the remote checkHealth. SetPropertyNumber also calls this
    /// method with level 1 before changing BinaryConversion.
    /// </summary>
    public int CheckHealth(int arg1)
    {
      traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1 + ") - Entry");

      int result = OPOS_Constants.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "checkHealth(arg1)", "Calling remotableService.checkHealth(arg1)");
        remoteableService.checkHealth(arg1);

      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "checkHealth(arg1)", "POSException calling remotableService.checkHealth(arg1), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "checkHealth(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = OPOS_Constants.OPOS_E_FAILURE;
        resultCode = result;
      }

      traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1 + ") - Returning " + result);
      return result;
    }
    /// <summary>
    /// Decodes the application's string and forwards command, data and string to the remote
    /// directIO. It then re-encodes whatever string comes back and copies the returned data value
    /// out. The copy-back runs even after a failure, in which case the caller receives its decoded
    /// input re-encoded.
    /// </summary>
    public int DirectIO(int Command, ref int Data, ref string directIOString)
    {

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "DirectIO", "DirectIO entry - directIOString = " + directIOString);

      // The remote call takes data through a ref int array, so Data travels in a one-element array
      // and is read back at the end.
      int[] dataArray = { Data };
      // Decoding happens before clearErrorCodes and outside the try block, so an exception thrown
      // here reaches the COM caller directly.
      object decodedString = binaryConverter.DecodeToString(directIOString);

      int result = OPOS_Constants.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "directIO(Command, ref dataArray, ref decodedString)", "Calling remotableService.directIO(Command, ref dataArray, ref decodedString)");
        remoteableService.directIO(Command, ref dataArray, ref decodedString);

      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "POSException calling remotableService.directIO(Command, ref dataArray, ref decodedString), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "directIO(Command, ref dataArray, ref decodedString)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = OPOS_Constants.OPOS_E_FAILURE;
        resultCode = result;
      }

      // A null string from the remote side is returned to the caller as null rather than encoded.
      if (decodedString == null)
        directIOString = null;
      else
      {
        string s = (string)decodedString;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString BEFORE binaryConverter.Encode=" + s);

        // Bytes come from the system default code page before encoding, matching how onDirectIO
        // prepares event blobs.
        byte[] data = System.Text.Encoding.Default.GetBytes(s);
        directIOString = binaryConverter.Encode(data);

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "directIOString AFTER binaryConverter.Encode=" + directIOString);
      }

      Data = dataArray[0];
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "DirectIO(Command, Data, decodedString)", "Data=" + Data);
      return result;
    }
    /// <summary>
    /// Forwards to the remote openDrawer; failures map to result codes as in the other forwarding
    /// methods.
    /// </summary>
    public int OpenDrawer()
    {
      traceLogger.Write(TraceLevel.Verbose, "OpenDrawer", "() - Entry");

      int result = OPOS_Constants.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "openDrawer()", "Calling remotableService.openDrawer()");
        remoteableService.openDrawer();

      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "openDrawer()", "POSException calling remotableService.openDrawer(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "openDrawer()", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = OPOS_Constants.OPOS_E_FAILURE;
        resultCode = result;
      }

      traceLogger.Write(TraceLevel.Verbose, "OpenDrawer", "() - Returning " + result);
      return result;
    }
    /// <summary>
    /// Forwards the claim timeout unchanged to the remote claim(). Only a PointOfServiceException
    /// becomes a result code; other exceptions propagate.
    /// </summary>
    public int ClaimDevice(int timeout)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + timeout + ") - Entry");

      int result = OPOS_Constants.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "Calling remotableService.claim()");
        remoteableService.claim(timeout);

      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;

        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "ClaimDevice", "POSException calling remotableService.claim(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + timeout + ") - returning " + result);
      return result;
    }

    /// <summary>
    /// Records a freeze request from the COM layer and pushes the combined flag to the remote
    /// object. The result codes are not cleared, and the method returns OPOS_SUCCESS unless the
    /// remote setter throws. For example, with freezeEvents false, Freeze true makes the remote
    /// FreezeEvents true, and Freeze false releases it only while freezeEvents is also false.
    /// </summary>
    public int COFreezeEvents(bool Freeze)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", "(" + Freeze + ")");

      coFreezeEvents = Freeze;
      remoteableService.FreezeEvents = coFreezeEvents || freezeEvents;

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", String.Format("opened = {0}", opened));

      return OPOS_Constants.OPOS_SUCCESS;
    }
    /// <summary>
    /// Returns the value OpenService stored, with no remote call and no change to the result codes.
    /// </summary>
    public int GetOpenResult()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "GetOpenResult", "Returning = " + openResult);

      return openResult;
    }
    /// <summary>
    /// Resets the outcome fields before an operation, so ResultCode and ResultCodeExtended describe
    /// only the latest call.
    /// </summary>
    private void clearErrorCodes()
    {
      resultCode = OPOS_Constants.OPOS_SUCCESS;
      resultCodeExtended = 0;
    }
    /// <summary>
    /// Serves a numeric property from the remote object, turning bool properties into 1 or 0. When
    /// a remote read throws PointOfServiceException, its codes are stored and 0 is returned. An
    /// index outside the cases below sets resultCode to 106 and returns 0.
    /// </summary>
    public int GetPropertyNumber(int PropIndex)
    {
      // Reading ResultCode or ResultCodeExtended must not clear them, or the caller would see
      // success instead of the last operation's outcome.
      if (PropIndex != (int)OPOS_CashDrawer.PIDX_ResultCode
          && PropIndex != (int)OPOS_CashDrawer.PIDX_ResultCodeExtended)
      {
        this.clearErrorCodes();
      }

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "GetPropertyNumber", "(" + PropIndex + " - " + (OPOS_CashDrawer)PropIndex + ") - Entry");

      switch (PropIndex)
      {
        // *********************************************************
        // POSOSService BASE PROPERTIES
        // *********************************************************
        case (int)OPOS_CashDrawer.PIDX_CapStatus:
          try
          {
            if (remoteableService.CapStatus)
            {
              return 1;
            }
            else
            {
              return 0;
            }
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "CapStatus", "POSException calling remotableService.CapStatus(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }
        case (int)OPOS_CashDrawer.PIDX_DrawerOpened:
          try
          {
            if (remoteableService.DrawerOpened)
            {
              return 1;
            }
            else
            {
              return 0;
            }
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "DrawerOpened", "POSException calling remotableService.DrawerOpened(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }
        case (int)OPOS_CashDrawer.PIDX_Claimed:
          try
          {
            if (remoteableService.Claimed)
            {
              return 1;
            }
            else
            {
              return 0;
            }
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "Claimed", "POSException calling remotableService.Claimed(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }
        case (int)OPOS_CashDrawer.PIDX_DeviceEnabled:
          try
          {
            if (remoteableService.DeviceEnabled)
            {
              return 1;
            }
            else
            {
              return 0;
            }
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }
        case (int)OPOS_CashDrawer.PIDX_DeviceServiceVersion:
          try
          {
            return remoteableService.DeviceServiceVersion;
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "DeviceServiceVersion", "POSException calling remotableService.DeviceServiceVersion(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }
        case (int)OPOS_CashDrawer.PIDX_FreezeEvents:
          try
          {
            if (remoteableService.FreezeEvents)
            {
              return 1;
            }
            else
            {
              return 0;
            }
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "FreezeEvents", "POSException calling remotableService.FreezeEvents(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }
        case (int)OPOS_CashDrawer.PIDX_PowerNotify:
          try
          {
            return remoteableService.PowerNotify;
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }
        case (int)OPOS_CashDrawer.PIDX_PowerState:
          try
          {
            return remoteableService.PowerState;
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "PowerState", "POSException calling remotableService.PowerState(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }
        // These two come from the local fields, with no remote call, and report what the last
        // operation left there.
        case (int)OPOS_CashDrawer.PIDX_ResultCode:
          return resultCode;
        case (int)OPOS_CashDrawer.PIDX_ResultCodeExtended:
          return resultCodeExtended;
        case (int)OPOS_CashDrawer.PIDX_State:
          try
          {
            return remoteableService.State;
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "State", "POSException calling remotableService.State(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }

        // POSOSService 1.6 Properties
        case (int)OPOS_CashDrawer.PIDX_BinaryConversion:
          // BinaryConversion is held by binaryConverter on this side, so it is read locally rather
          // than from the remote object.
          return (int)binaryConverter.BinaryConversion;

        // POSOSService 1.7 Properties    
        case (int)OPOS_CashDrawer.PIDX_CapUpdateFirmware:
          try
          {
            if (remoteableService.CapUpdateFirmware)
            {
              return 1;
            }
            else
            {
              return 0;
            }
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "CapUpdateFirmware", "POSException calling remotableService.CapUpdateFirmware(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }
        case (int)OPOS_CashDrawer.PIDX_CapCompareFirmwareVersion:
          try
          {
            if (remoteableService.CapCompareFirmwareVersion)
            {
              return 1;
            }
            else
            {
              return 0;
            }
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "CapCompareFirmwareVersion", "POSException calling remotableService.CapCompareFirmwareVersion(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }

        // POSOSService 1.8 Statistics property

        case (int)OPOS_CashDrawer.PIDX_CapStatisticsReporting:
          try
          {
            if (remoteableService.CapStatisticsReporting)
            {
              return 1;
            }
            else
            {
              return 0;
            }
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "CapStatisticsReporting", "POSException calling remotableService.CapStatisticsReporting(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }
        case (int)OPOS_CashDrawer.PIDX_CapUpdateStatistics:
          try
          {
            if (remoteableService.CapUpdateStatistics)
            {
              return 1;
            }
            else
            {
              return 0;
            }
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "CapUpdateStatistics", "POSException calling remotableService.CapUpdateStatistics(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }

        // POSOSService 1.13 additions        

        case (int)OPOS_CashDrawer.PIDX_CapStatusMultiDrawerDetect:
          try
          {
            if (remoteableService.CapStatusMultiDrawerDetect)
            {
              return 1;
            }
            else
            {
              return 0;
            }
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "CapStatusMultiDrawerDetect", "POSException calling remotableService.CapStatusMultiDrawerDetect(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }
        case (int)OPOS_CashDrawer.PIDX_CapPowerReporting:
          try
          {
            return remoteableService.CapPowerReporting;
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "CapPowerReporting", "POSException calling remotableService.CapPowerReporting(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return 0;
          }

        // POSOSService 1.13 end

        default:
          this.resultCode = 106;
          return 0;
      }
    }
    /// <summary>
    /// Writes one of four numeric properties; every other index sets resultCode to 106. Result
    /// codes are cleared first, and each case records its own failure.
    /// </summary>
    public void SetPropertyNumber(int PropIndex, int Number)
    {

      this.clearErrorCodes();

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex + " - " + (OPOS_CashDrawer)PropIndex + ", " + Number + ") - Entry");

      switch (PropIndex)
      {
        // POSOSService 1.6 Properties
        case (int)OPOS_CashDrawer.PIDX_BinaryConversion:
          try
          {
            // Before the conversion mode changes, a level-1 health check runs through CheckHealth,
            // which clears and may set the result codes itself.
            int retCode = this.CheckHealth(1);
            switch (retCode)
            {
              // Three outcomes let the change go ahead: OPOS_SUCCESS and the codes 103 and 105.
              // Each resets the result codes to success. For example, if CheckHealth returns 105,
              // resultCode goes back to OPOS_SUCCESS and Number is applied; any other code, such
              // as OPOS_E_FAILURE, becomes resultCode and the mode is not changed.
              case OPOS_Constants.OPOS_SUCCESS:
              case 103:
              case 105:
                this.resultCode = OPOS_Constants.OPOS_SUCCESS;
                this.resultCodeExtended = 0;
                binaryConverter.BinaryConversion = (OPOS_BinaryConversion)Number;
                break;
              default:
                this.resultCode = retCode;
                break;
            }
          }
          catch (BinaryConverterException bce)
          {
            // Catches a BinaryConverterException raised while the new mode is applied and records
            // its codes.
            resultCode = bce.ErrorCode;
            resultCodeExtended = bce.ErrorCodeExtended;

            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "SetPropertyNumber", "BinaryConverterException, resultCode = " + resultCode + " extended = " + resultCodeExtended);
          }
          break;

        case (int)OPOS_CashDrawer.PIDX_FreezeEvents:
          // Any non-zero Number sets the application's freeze flag; the new value is then written
          // to the remote FreezeEvents.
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
        case (int)OPOS_CashDrawer.PIDX_PowerNotify:
          try
          {
            // Number goes to the remote PowerNotify unchanged; a rejection arrives as
            // PointOfServiceException and is recorded.
            remoteableService.PowerNotify = (int)Number;
          }
          catch (PointOfServiceException poe)
          {
            resultCode = poe.ErrorCode;
            resultCodeExtended = poe.ErrorCodeExtended;

            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "PowerNotify", "POSException calling remotableService.PowerNotify(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
          }
          break;
        case (int)OPOS_CashDrawer.PIDX_DeviceEnabled:
          try
          {
            // Non-zero enables the remote device and zero disables it.
            if (Number != 0)
            {
              remoteableService.DeviceEnabled = true;
            }
            else
            {
              remoteableService.DeviceEnabled = false;
            }
          }
          catch (PointOfServiceException poe)
          {
            resultCode = poe.ErrorCode;
            resultCodeExtended = poe.ErrorCodeExtended;

            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "DeviceEnabled", "POSException calling remotableService.DeviceEnabled(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
          }
          break;
        default:
          this.resultCode = 106;
          break;
      }

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex + " - " + (OPOS_CashDrawer)PropIndex + ", " + Number + ") - Exit");
    }

    /// <summary>
    /// Returns one of four string properties read from the remote object, clearing the result codes
    /// first in each case. A PointOfServiceException or an unknown index yields the text "[Error]":
    /// the exception's codes are recorded, or for an unknown index resultCode is set to 106.
    /// </summary>
    public string GetPropertyString(int PropIndex)
    {

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "(" + PropIndex + " - " + (OPOS_CashDrawer)PropIndex + ") - Entry");

      switch (PropIndex)
      {

        case (int)OPOS_CashDrawer.PIDX_CheckHealthText:
          this.clearErrorCodes();

          try
          {
            String stringRetVal = remoteableService.CheckHealthText;

            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + stringRetVal);
            return stringRetVal;
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "CheckHealthText", "POSException calling remotableService.CheckHealthText(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return "[Error]";
          }
        case (int)OPOS_CashDrawer.PIDX_DeviceServiceDescription:
          this.clearErrorCodes();

          try
          {
            String stringRetVal = remoteableService.DeviceServiceDescription;

            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + stringRetVal);
            return stringRetVal;
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "DeviceServiceDescription", "POSException calling remotableService.DeviceServiceDescription(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return "[Error]";
          }
        case (int)OPOS_CashDrawer.PIDX_PhysicalDeviceName:
          this.clearErrorCodes();

          try
          {
            String stringRetVal = remoteableService.PhysicalDeviceName;

            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + stringRetVal);
            return stringRetVal;
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "PhysicalDeviceName", "POSException calling remotableService.PhysicalDeviceName(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return "[Error]";
          }
        case (int)OPOS_CashDrawer.PIDX_PhysicalDeviceDescription:
          this.clearErrorCodes();

          try
          {
            String stringRetVal = remoteableService.PhysicalDeviceDescription;

            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "String = " + stringRetVal);
            return stringRetVal;
          }
          catch (PointOfServiceException ex)
          {
            if (traceLogger.isActive())
              traceLogger.Write(TraceLevel.Error, "PhysicalDeviceDescription", "POSException calling remotableService.PhysicalDeviceDescription(), ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);

            resultCode = ex.ErrorCode;
            resultCodeExtended = ex.ErrorCodeExtended;
            return "[Error]";
          }


        default:
          this.resultCode = 106;
          return "[Error]";
      }
    }
    /// <summary>
    /// No string property can be written: the value is ignored, and every index leaves resultCode
    /// at 106.
    /// </summary>
    public void SetPropertyString(int PropIndex, string String)
    {
      this.clearErrorCodes();
      this.resultCode = 106;
      return;
    }
  }
}
