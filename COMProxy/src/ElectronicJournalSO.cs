/*
 * Exposes an electronic journal device to a COM caller by forwarding its calls to a device object
 * that lives in a separate device-service process, reached over .NET Remoting. The constructor
 * registers an IPC or TCP client channel, creates the remote object by client activation, keeps it
 * alive with a lease sponsor and hooks its five event kinds through wrapper objects to local
 * handlers. OpenService must come first: it stores the COM callback object the handlers use and
 * sets the opened flag the finalizer checks. Most methods clear the shared
 * resultCode/resultCodeExtended pair, call the device object, and turn a PointOfServiceException
 * into those codes and their return value, which GetPropertyNumber later reports.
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
  /// The ProgId is the name under which COM clients create this class; the methods they call are
  /// those of IElectronicJournal implemented below.
  /// </summary>
  [ProgId("IBM.SDIElectronicJournalSO")]
  public class ElectronicJournalSO : IElectronicJournal
  {
    /// <summary>
    /// COM object handed to OpenService; the data and error handlers invoke SOData and SOError on
    /// it by late binding, and the other handlers pass it with a method name to queued
    /// SendEventToMCS items, so it is null until OpenService runs.
    /// </summary>
    private object coInterface;
    /// <summary>
    /// Proxy to the device object in the device service; created in the constructor and set to null
    /// by CloseService, after which calls through it throw.
    /// </summary>
    private ElectronicJournal remoteableService;
    /// <summary>
    /// Result of the most recent call, reported through GetPropertyNumber with PIDX_ResultCode;
    /// clearErrorCodes resets it to success at the start of most calls.
    /// </summary>
    private int resultCode = (int)OPOS_Results.OPOS_SUCCESS;
    /// <summary>
    /// Extended code paired with resultCode; device failures set it from
    /// PointOfServiceException.ErrorCodeExtended, while other exceptions leave it at the zero that
    /// clearErrorCodes wrote.
    /// </summary>
    private int resultCodeExtended = 0;
    /// <summary>
    /// Value returned by GetOpenResult: success after a good open, OPOS_ORS_SPECIFIC after a failed
    /// one, and the default zero before OpenService has run.
    /// </summary>
    private int openResult;
    /// <summary>
    /// Encodes and decodes string data according to the BinaryConversion property, whose value is
    /// held on this converter rather than on the device object.
    /// </summary>
    private BinaryConverter binaryConverter;
    /// <summary>
    /// Lease sponsor that keeps the client-activated device object alive while it is registered;
    /// CloseService unregisters and closes it.
    /// </summary>
    private ClientSponsor sponsor;
    /// <summary>
    /// The COM caller's freeze request from COFreezeEvents; it is combined by OR with freezeEvents
    /// when COFreezeEvents pushes the value to the device object.
    /// </summary>
    private bool coFreezeEvents;
    /// <summary>
    /// The application's FreezeEvents property value, stored by SetPropertyNumber.
    /// </summary>
    private bool freezeEvents;
    /// <summary>
    /// True only from a successful OpenService until CloseService clears it; the finalizer uses it
    /// to decide whether to close.
    /// </summary>
    private bool opened = false;
    /// <summary>
    /// Trace output; almost every write in this class is guarded by isActive() so message strings
    /// are only built when tracing is on.
    /// </summary>
    private TraceLogger traceLogger;
    /// <summary>
    /// The remoting channel registered in the constructor: an IpcChannel found by reflection, or a
    /// TcpChannel.
    /// </summary>
    private IChannel theChannel;
    /// <summary>
    /// The hosting process, captured in the constructor; its Id is passed to the device object's
    /// open call.
    /// </summary>
    private Process OPOSAppProcess;
    /// <summary>
    /// Each wrapper receives one event kind from the device object and forwards it to a local
    /// delegate bound to a handler in this class; the constructor wires them and CloseService
    /// unwires and nulls them.
    /// </summary>
    private StatusUpdateEventWrapper statusUpdateEventWrapper;
    private DataEventWrapper dataEventWrapper;
    private DirectIOEventWrapper directIOEventWrapper;
    private ErrorEventWrapper errorEventWrapper;
    private OutputCompleteEventWrapper outputCompleteEventWrapper;

    /// <summary>
    /// Counter stamped on each queued event, incremented before use so the first event gets 1; the
    /// three queued event kinds share it, so their numbers form one sequence.
    /// </summary>
    private uint sequenceNumber = 0;
    /// <summary>
    /// Queue for status update, direct IO and output complete events, created by the first such
    /// event; data and error events do not go through it.
    /// </summary>
    private GenericEventsQueue eventsQueue = null;

    /// <summary>
    /// Builds the remoting link to the device service; no device is opened here, that waits for
    /// OpenService. If the current process cannot be read it returns early, leaving the channel,
    /// binaryConverter and the device object unset.
    /// </summary>
    public ElectronicJournalSO()
    {
      traceLogger = new TraceLogger();
      // Tracing starts under the class name with an empty device name; OpenService re-initializes
      // it with the real device class and name.
      traceLogger.InitializeTrace("ElectronicJournal", String.Empty);
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ElectronicJournalSO", "Remoting Started ...");

      opened = false;
      try
      {
        // The process is captured once here because OpenService later passes its Id to the device
        // service.
        OPOSAppProcess = Process.GetCurrentProcess();
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, ToString(), "Current Process: " + OPOSAppProcess.Id.ToString());
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, ToString(), "Exception: " + e.Message);
        // Returning here skips every later step, so remoteableService and binaryConverter stay
        // null and later calls that reach them throw.
        return;
      }

      // The converter is given the same logger, so its messages go to the same trace.
      binaryConverter = new BinaryConverter(traceLogger);

      // The remoting channel to the device service: IPC when available, TCP when
      // AIP_OPOS_FORCE_TCP is ON or IPC is missing.
      BinaryClientFormatterSinkProvider cp = new BinaryClientFormatterSinkProvider();
      BinaryServerFormatterSinkProvider sp = new BinaryServerFormatterSinkProvider();
      // Full type filtering lets the server side of this channel deserialize the delegates and
      // object references the device service sends back when it raises events into this process.
      sp.TypeFilterLevel = TypeFilterLevel.Full;
      IDictionary properties = new Hashtable();
      UrlAttribute[] urlAttr = new UrlAttribute[1];
      bool foundIpc = false;

      // Example: AIP_OPOS_FORCE_TCP set to "on" or "ON" matches because the compare ignores case;
      // any other value, or no variable at all, goes on to the IPC search.
      string force_tcpchannel = Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_TCP");
      if ((force_tcpchannel != null) && (String.Compare(force_tcpchannel, "ON", true) == 0))
      {
        if (traceLogger.isActive())
        {
          traceLogger.Write(TraceLevel.Verbose, "ElectronicJournalSO", "AIP_OPOS_FORCE_TCP is ON");
          Console.WriteLine("AIP_OPOS_FORCE_TCP is ON");
        }
      }
      else
      {
        // IpcChannel is looked up by name among the types of the assembly that holds TcpChannel,
        // so no direct reference to it is compiled in; if no such type exists foundIpc stays false
        // and the TCP branch below runs.
        foreach (Type t in typeof(TcpChannel).Assembly.GetTypes())
        {
          if (t.Name.Equals("IpcChannel"))
          {
            foundIpc = true;
            properties["name"] = "POSServiceChannel";
            // A new GUID as the port name gives each instance its own IPC endpoint name.
            properties["portName"] = Guid.NewGuid().ToString();
            properties["typeFilterLevel"] = "Full";
            // The authorizedGroup channel property names the account group allowed to connect to
            // this endpoint; its value comes from the SID helper.
            properties["authorizedGroup"] = ibm.pos.serviceobjects.SID.getRegionalEveryoneFromSID();
            Object[] chanparams = { properties, cp, sp };
            // Activator picks the IpcChannel constructor that takes the properties dictionary, the
            // client sink provider and the server sink provider, in that order.
            theChannel = (IChannel)Activator.CreateInstance(t, chanparams);
            urlAttr[0] = new UrlAttribute("ipc://POSService/IBMPOSServices");
            break;
          }
        }
      }
      // When this branch runs, properties is still empty, because the IPC branch only fills it
      // after finding the type.
      if (foundIpc == false)
      {
        // Port 0 lets the system choose a free local port on which this channel listens for
        // callbacks from the device service.
        properties["port"] = 0x0;
        // The callback listener refuses requests that come from other machines.
        properties["rejectRemoteRequests"] = true;
        // A GUID name keeps this channel's name distinct from any other channel registered in the
        // process.
        properties["name"] = Guid.NewGuid().ToString();
        properties["typeFilterLevel"] = TypeFilterLevel.Full;
        theChannel = new TcpChannel(properties, cp, sp);
        // The device service is reached on the loopback address at a fixed port, so it has to run
        // on the same machine.
        urlAttr[0] = new UrlAttribute("tcp://127.0.0.1:8051/IBMPOSServices");
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ElectronicJournalSO", "IPCFound = " + foundIpc.ToString());

      try
      {
        // Registering a second channel under a name already in use throws RemotingException; the
        // IPC name is always POSServiceChannel, so a second instance in the same process lands in
        // the catch, which only traces and carries on.
        ChannelServices.RegisterChannel(theChannel, false);
      }
      catch (RemotingException)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "ElectronicJournalSO", "Channel " + theChannel.ChannelName + " was already registered");
      }

      // The device object, created in the device service (client activation), and its sponsor
      Type typeRemoteObject = typeof(ElectronicJournal);
      // Passing the UrlAttribute makes this a client-activated creation inside the device service
      // at that URL; Unwrap then yields a proxy typed as ElectronicJournal.
      ObjectHandle localHandle = Activator.CreateInstance(Assembly.GetAssembly(typeRemoteObject).ToString(), typeRemoteObject.ToString(), urlAttr);
      remoteableService = (ElectronicJournal)localHandle.Unwrap();
      ILease lease = (ILease)remoteableService.GetLifetimeService();
      // With a renewal time of one second, each time the device object's lease asks this sponsor
      // it is extended by one second, so the object stays alive as long as the sponsor remains
      // registered.
      sponsor = new ClientSponsor(new TimeSpan(0, 0, 1));
      sponsor.Register(remoteableService);

      // Each event kind is wired in two steps: the local handler goes on the wrapper's delegate,
      // then the wrapper's method is added to the device object's event, so the device service
      // raises events into the wrapper and the wrapper calls the handler here.
      statusUpdateEventWrapper = new StatusUpdateEventWrapper();
      statusUpdateEventWrapper.LocalStatusUpdateDelegate += new StatusUpdateEvent(onStatusUpdate);
      remoteableService.statusUpdateEvents += new StatusUpdateEvent(statusUpdateEventWrapper.LocallyHandleStatusUpdate);

      dataEventWrapper = new DataEventWrapper();
      dataEventWrapper.LocalDataDelegate += new DataEvent(onData);
      remoteableService.dataEvents += new DataEvent(dataEventWrapper.LocallyHandleData);

      directIOEventWrapper = new DirectIOEventWrapper();
      directIOEventWrapper.LocalDirectIODelegate += new DirectIOEvent(onDirectIO);
      remoteableService.directIOEvents += new DirectIOEvent(directIOEventWrapper.LocallyHandleDirectIO);

      errorEventWrapper = new ErrorEventWrapper();
      errorEventWrapper.LocalErrorDelegate += new ErrorEvent(onError);
      remoteableService.errorEvents += new ErrorEvent(errorEventWrapper.LocallyHandleError);

      outputCompleteEventWrapper = new OutputCompleteEventWrapper();
      outputCompleteEventWrapper.LocalOutputCompleteDelegate += new OutputCompleteEvent(onOutputComplete);
      remoteableService.outputCompleteEvents += new OutputCompleteEvent(outputCompleteEventWrapper.LocallyHandleOutputComplete);

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ElectronicJournalSO", "Remoting completed.");
      traceLogger.ReleaseListener();
    }

    /// <summary>
    /// Runs on the finalizer thread when the object is collected and closes only if opened is still
    /// true. Exceptions are swallowed because one escaping a finalizer ends the process.
    /// </summary>
    ~ElectronicJournalSO()
    {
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

    private void onStatusUpdate(object o, StatusUpdateEventArgs arg)
    {
      // Status updates are queued rather than sent directly: each gets the next sequence number
      // and becomes a SendEventToMCS item naming SOStatusUpdate, with the status as its only
      // argument.
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", "Status = " + arg.Status);
      ++sequenceNumber;
      if (eventsQueue == null)
        eventsQueue = new GenericEventsQueue();
      eventsQueue.Add(new SendEventToMCS(traceLogger, sequenceNumber, "SOStatusUpdate", coInterface, new object[] { arg.Status }));
    }

    private void onData(object o, DataEventArgs arg)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onData", "Status = " + arg.Status);
      // Data events skip the queue and call SOData on the COM object synchronously by late
      // binding, on the thread that delivered the event; coInterface has to be set by OpenService
      // before any data event arrives.
      coInterface.GetType().InvokeMember("SOData", BindingFlags.InvokeMethod, null, coInterface, new object[] { arg.Status });
    }

    private void onDirectIO(object o, DirectIOEventArgs arg)
    {
      // The third argument defaults to an empty string; when a blob is present it is cast to
      // string, turned into bytes with the system's default code page and encoded by
      // binaryConverter, the reverse of the decoding DirectIO applies to outgoing strings.
      object[] aobjMyParams = { arg.EventNumber, arg.Data, string.Empty };
      if (arg.Blob != null)
        aobjMyParams[2] = binaryConverter.Encode(System.Text.Encoding.Default.GetBytes((string)arg.Blob));
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onDirectIO", "EventNumber = " + aobjMyParams[0] + ", Data = " + aobjMyParams[1] + ", String = " + aobjMyParams[2]);
      // Same numbering and queueing as status updates, with the three-element argument array built
      // above.
      ++sequenceNumber;
      if (eventsQueue == null)
        eventsQueue = new GenericEventsQueue();
      eventsQueue.Add(new SendEventToMCS(traceLogger, sequenceNumber, "SODirectIO", coInterface, aobjMyParams));
    }

    private void onError(object o, ErrorEventArgs arg)
    {
      // Error events are handled synchronously because the COM caller's ErrorResponse choice is
      // read back from the fourth argument and passed on to the device object.
      object[] aobjMyParams = { arg.ErrorCode, arg.ErrorCodeExtended, arg.ErrorLocus, arg.ErrorResponse };
      // Marking all four arguments as by-reference lets the COM callee write back into
      // aobjMyParams; only element 3, the error response, is read afterwards.
      ParameterModifier pm = new ParameterModifier(4);
      pm[0] = true;
      pm[1] = true;
      pm[2] = true;
      pm[3] = true;
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onError", "ErrorCode = " + arg.ErrorCode + ", ErrorCodeExtended = " + arg.ErrorCodeExtended + ", ErrorLocus = " + arg.ErrorLocus + ", ErrorResponse before = " + arg.ErrorResponse);
      coInterface.GetType().InvokeMember("SOError", BindingFlags.InvokeMethod, null, coInterface, aobjMyParams, new ParameterModifier[] { pm }, null, null);
      // Example: the callee changes the response it was given; aobjMyParams[3] now holds the new
      // value, which is copied into arg and then to the device object.
      arg.ErrorResponse = (int)aobjMyParams[3];
      remoteableService.ErrorResponse = arg.ErrorResponse;
      // The signal follows the property write, so when the device object is signalled the new
      // response is already in place.
      remoteableService.ErrorResponseSetSignal();
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onError", "ErrorResponse after = " + arg.ErrorResponse);
    }

    private void onOutputComplete(object o, OutputCompleteEventArgs arg)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onOutputComplete", "OutputID = " + arg.OutputID);
      ++sequenceNumber;
      if (eventsQueue == null)
        eventsQueue = new GenericEventsQueue();
      eventsQueue.Add(new SendEventToMCS(traceLogger, sequenceNumber, "SOOutputComplete", coInterface, new object[] { arg.OutputID }));
    }

    //**********************  Methods ************************//

    public int OpenService(string DeviceClass, string DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface)
    {
      // Tracing restarts under the real device class and name before anything else is logged.
      traceLogger.InitializeTrace(DeviceClass, DeviceName);
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface + ") - Entry");

      // The COM object is stored before the open so that events raised during or after it can
      // reach the caller.
      coInterface = COInterface;
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // The device name and this process's Id go to the device service's open.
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
        // Other exception types return OPOS_E_FAILURE without touching resultCode, which keeps the
        // success value clearErrorCodes wrote.
        result = (int)OPOS_Results.OPOS_E_FAILURE;
      }

      // Example: open throws a PointOfServiceException; result holds its error code, opened stays
      // false and GetOpenResult reports OPOS_ORS_SPECIFIC.
      if (result == (int)OPOS_Results.OPOS_SUCCESS)
      {
        openResult = (int)OPOS_Results.OPOS_SUCCESS;
        opened = true;
      }
      else
        openResult = (int)OPOS_OpenResults.OPOS_ORS_SPECIFIC;
      // The device name goes to the converter whether or not the open succeeded.
      binaryConverter.setDeviceName(DeviceName);

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ") - returning " + result);
      return result;
    }

    public int CloseService()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - Entry");

      // The remote close comes first, then events are unhooked, the sponsor dropped and the proxy
      // released; each step checks for null, so a second call only returns success. Only
      // PointOfServiceException is caught, so any other exception from close leaves the method
      // before the cleanup.
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        if (remoteableService != null)
          remoteableService.close();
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
      {
        // Removal uses new delegate instances; this works because delegates compare equal when
        // their target and method match those added in the constructor.
        remoteableService.statusUpdateEvents -= new StatusUpdateEvent(statusUpdateEventWrapper.LocallyHandleStatusUpdate);
        remoteableService.dataEvents -= new DataEvent(dataEventWrapper.LocallyHandleData);
        remoteableService.directIOEvents -= new DirectIOEvent(directIOEventWrapper.LocallyHandleDirectIO);
        remoteableService.errorEvents -= new ErrorEvent(errorEventWrapper.LocallyHandleError);
        remoteableService.outputCompleteEvents -= new OutputCompleteEvent(outputCompleteEventWrapper.LocallyHandleOutputComplete);
      }
      if (statusUpdateEventWrapper != null)
        statusUpdateEventWrapper.LocalStatusUpdateDelegate -= new StatusUpdateEvent(onStatusUpdate);
      if (dataEventWrapper != null)
        dataEventWrapper.LocalDataDelegate -= new DataEvent(onData);
      if (directIOEventWrapper != null)
        directIOEventWrapper.LocalDirectIODelegate -= new DirectIOEvent(onDirectIO);
      if (errorEventWrapper != null)
        errorEventWrapper.LocalErrorDelegate -= new ErrorEvent(onError);
      if (outputCompleteEventWrapper != null)
        outputCompleteEventWrapper.LocalOutputCompleteDelegate -= new OutputCompleteEvent(onOutputComplete);
      // Nulling the wrappers makes the null checks above skip on a repeated close.
      statusUpdateEventWrapper = null;
      dataEventWrapper = null;
      directIOEventWrapper = null;
      errorEventWrapper = null;
      outputCompleteEventWrapper = null;

      // Unregister the objects with the sponsor
      if (sponsor != null && remoteableService != null)
      {
        // opened is cleared only here, when both the sponsor and the proxy still exist; after the
        // first full close it stays false, so the finalizer does not close again.
        opened = false;
        sponsor.Unregister(remoteableService);
        sponsor.Close();
        sponsor = null;
      }
      // From here on, any method that reaches remoteableService throws; those with a general catch
      // turn that into OPOS_E_FAILURE.
      remoteableService = null;

      traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - returning " + result);
      return result;
    }

    public int RetrieveStatistics(ref string arg1)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(arg1) - Entry");

      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // The device object reports failure by returning false after writing its codes straight
        // into resultCode and resultCodeExtended by reference; arg1 is passed without going
        // through binaryConverter and receives the statistics back.
        if (!remoteableService.retrieveStatistics(ref arg1, ref resultCode, ref resultCodeExtended))
          result = resultCode;
      }
      catch (PointOfServiceException poe)
      {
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

    public int ClaimDevice(int Timeout)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + Timeout + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // Only PointOfServiceException is caught here, so any other exception from the call
        // reaches the COM caller.
        remoteableService.claim(Timeout);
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
        traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + Timeout + ") - Returning " + result);
      return result;
    }

    public int ReleaseDevice()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "() - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // As in ClaimDevice, only device exceptions are turned into result codes.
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
        traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "() - Returning " + result);
      return result;
    }

    public int CheckHealth(int arg1)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // arg1 is the health-check level, passed as is; SetPropertyNumber also calls this method
        // with OPOS_CH_INTERNAL to probe the device state.
        remoteableService.checkHealth(arg1);
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "CheckHealth", "POSException calling remotableService.checkHealth(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "CheckHealth", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        // Unlike OpenService, non-device exceptions here set resultCode to OPOS_E_FAILURE as well
        // as returning it, while resultCodeExtended stays zero; the methods below follow the same
        // pattern.
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1 + ") - Returning " + result);
      return result;
    }

    public int ClearInput()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ClearInput", "() - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        remoteableService.clearInput();
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "ClearInput", "POSException calling remotableService.clearInput(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "ClearInput", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ClearInput", "() - Returning " + result);
      return result;
    }

    public int ResetStatistics(string arg1)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // The statistics string is decoded by binaryConverter inside the try, so an exception from
        // the decoding also ends in the general catch and gives OPOS_E_FAILURE.
        remoteableService.resetStatistics(binaryConverter.DecodeToString(arg1));
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "ResetStatistics", "POSException calling remotableService.resetStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "ResetStatistics", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1 + ") - Returning " + result);
      return result;
    }

    public int UpdateStatistics(string arg1)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // Same decoding and error handling as ResetStatistics.
        remoteableService.updateStatistics(binaryConverter.DecodeToString(arg1));
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "UpdateStatistics", "POSException calling remotableService.updateStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "UpdateStatistics", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1 + ") - Returning " + result);
      return result;
    }

    public int UpdateFirmware(string arg1)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // The firmware argument is decoded the same way before it is sent.
        remoteableService.updateFirmware(binaryConverter.DecodeToString(arg1));
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "UpdateFirmware", "POSException calling remotableService.updateFirmware(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "UpdateFirmware", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1 + ") - Returning " + result);
      return result;
    }

    public int CompareFirmwareVersion(string arg1, ref int arg2)
    {
      // The device object takes the result by reference inside a one-element array, so arg2 is
      // wrapped in arg2Array here and copied back out after the call.
      int[] arg2Array = { arg2 };
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1 + ", " + arg2 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        remoteableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array);
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "CompareFirmwareVersion", "POSException calling remotableService.compareFirmwareVersion(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "CompareFirmwareVersion", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      // arg2 is copied back in every case, so after a failure it holds whatever arg2Array then
      // contains.
      arg2 = arg2Array[0];
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1 + ", " + arg2 + ") - Returning " + result);
      return result;
    }

    public int DirectIO(int Command, ref int Data, ref string String)
    {
      // Data travels in a one-element array and String is decoded before the call, mirroring the
      // encoding applied on the way back.
      int[] dataArray = { Data };
      // Typed as object because the device object takes this argument by reference as an object.
      object decodedString = binaryConverter.DecodeToString(String);
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "DirectIO", "(" + Command + ", " + Data + ", " + String + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        remoteableService.directIO(Command, ref dataArray, ref decodedString);
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "DirectIO", "POSException calling remotableService.directIO(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "DirectIO", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      // A null string from the device object comes back as null; otherwise it is turned into bytes
      // with the system default code page and encoded by binaryConverter, the same path onDirectIO
      // uses for event blobs.
      if (decodedString == null)
        String = null;
      else
        String = binaryConverter.Encode(System.Text.Encoding.Default.GetBytes((string)decodedString));
      // Data is copied back in every case, failure included.
      Data = dataArray[0];
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "DirectIO", "(" + Command + ", " + Data + ", " + String + ") - Returning " + result);
      return result;
    }

    public int ClearOutput()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ClearOutput", "() - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        remoteableService.clearOutput();
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "ClearOutput", "POSException calling remotableService.clearOutput(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "ClearOutput", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ClearOutput", "() - Returning " + result);
      return result;
    }

    public int AddMarker(string arg1)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "AddMarker", "(" + arg1 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // arg1 is decoded before the call.
        remoteableService.addMarker(binaryConverter.DecodeToString(arg1));
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "AddMarker", "POSException calling remotableService.addMarker(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "AddMarker", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "AddMarker", "(" + arg1 + ") - Returning " + result);
      return result;
    }

    // The marker (or the dates) come back in element 0 of the caller's array: the device
    // object hands its array back by ref, and that is copied into the caller's one.
    public int RetrieveCurrentMarker(int arg1, string[] arg2)
    {
      string[] markers = arg2;
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "RetrieveCurrentMarker", "(" + arg1 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // markers starts as the caller's array; the device object may hand back a different array
        // through the ref parameter.
        remoteableService.retrieveCurrentMarker(arg1, ref markers);
        // CopyTo needs arg2 to be at least as long as the returned array; if arg2 is shorter or
        // null, or markers comes back null, the call throws and the general catch returns
        // OPOS_E_FAILURE.
        markers.CopyTo(arg2, 0);
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "RetrieveCurrentMarker", "POSException calling remotableService.retrieveCurrentMarker(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "RetrieveCurrentMarker", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "RetrieveCurrentMarker", "(" + arg1 + ") - Returning " + result);
      return result;
    }

    public int RetrieveMarker(int arg1, int arg2, int arg3, string[] arg4)
    {
      string[] markers = arg4;
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "RetrieveMarker", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // The three integer arguments are passed unconverted.
        remoteableService.retrieveMarker(arg1, arg2, arg3, ref markers);
        // The copy into arg4 follows the same length and null rules as RetrieveCurrentMarker.
        markers.CopyTo(arg4, 0);
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "RetrieveMarker", "POSException calling remotableService.retrieveMarker(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "RetrieveMarker", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "RetrieveMarker", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Returning " + result);
      return result;
    }

    public int RetrieveMarkerByDateTime(int arg1, string arg2, string arg3, string[] arg4)
    {
      string[] markers = arg4;
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "RetrieveMarkerByDateTime", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // Both string arguments are decoded; the integer argument is passed as is.
        remoteableService.retrieveMarkerByDateTime(arg1, binaryConverter.DecodeToString(arg2), binaryConverter.DecodeToString(arg3), ref markers);
        markers.CopyTo(arg4, 0);
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "RetrieveMarkerByDateTime", "POSException calling remotableService.retrieveMarkerByDateTime(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "RetrieveMarkerByDateTime", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "RetrieveMarkerByDateTime", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Returning " + result);
      return result;
    }

    public int RetrieveMarkersDateTime(string arg1, string[] arg2)
    {
      string[] markers = arg2;
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "RetrieveMarkersDateTime", "(" + arg1 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // arg1 is decoded before the call and the result comes back through markers.
        remoteableService.retrieveMarkersDateTime(binaryConverter.DecodeToString(arg1), ref markers);
        markers.CopyTo(arg2, 0);
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "RetrieveMarkersDateTime", "POSException calling remotableService.retrieveMarkersDateTime(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "RetrieveMarkersDateTime", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "RetrieveMarkersDateTime", "(" + arg1 + ") - Returning " + result);
      return result;
    }

    public int PrintContent(string arg1, string arg2)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "PrintContent", "(" + arg1 + ", " + arg2 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // Both arguments are decoded before the call.
        remoteableService.printContent(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2));
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "PrintContent", "POSException calling remotableService.printContent(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "PrintContent", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "PrintContent", "(" + arg1 + ", " + arg2 + ") - Returning " + result);
      return result;
    }

    public int PrintContentFile(string arg1)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "PrintContentFile", "(" + arg1 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // arg1 is decoded before the call.
        remoteableService.printContentFile(binaryConverter.DecodeToString(arg1));
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "PrintContentFile", "POSException calling remotableService.printContentFile(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "PrintContentFile", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "PrintContentFile", "(" + arg1 + ") - Returning " + result);
      return result;
    }

    public int SuspendPrintContent()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "SuspendPrintContent", "() - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // The parameterless suspend, resume and cancel calls that follow share this shape: clear
        // the codes, call the device object, map device and other exceptions to result codes.
        remoteableService.suspendPrintContent();
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "SuspendPrintContent", "POSException calling remotableService.suspendPrintContent(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "SuspendPrintContent", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "SuspendPrintContent", "() - Returning " + result);
      return result;
    }

    public int ResumePrintContent()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ResumePrintContent", "() - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        remoteableService.resumePrintContent();
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "ResumePrintContent", "POSException calling remotableService.resumePrintContent(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "ResumePrintContent", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ResumePrintContent", "() - Returning " + result);
      return result;
    }

    public int CancelPrintContent()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CancelPrintContent", "() - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        remoteableService.cancelPrintContent();
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "CancelPrintContent", "POSException calling remotableService.cancelPrintContent(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "CancelPrintContent", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CancelPrintContent", "() - Returning " + result);
      return result;
    }

    public int QueryContent(string arg1, string arg2, string arg3)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "QueryContent", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // All three arguments are decoded; this call returns only a status code and nothing comes
        // back through its arguments.
        remoteableService.queryContent(binaryConverter.DecodeToString(arg1), binaryConverter.DecodeToString(arg2), binaryConverter.DecodeToString(arg3));
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "QueryContent", "POSException calling remotableService.queryContent(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "QueryContent", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "QueryContent", "(" + arg1 + ", " + arg2 + ", " + arg3 + ") - Returning " + result);
      return result;
    }

    public int SuspendQueryContent()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "SuspendQueryContent", "() - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        remoteableService.suspendQueryContent();
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "SuspendQueryContent", "POSException calling remotableService.suspendQueryContent(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "SuspendQueryContent", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "SuspendQueryContent", "() - Returning " + result);
      return result;
    }

    public int ResumeQueryContent()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ResumeQueryContent", "() - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        remoteableService.resumeQueryContent();
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "ResumeQueryContent", "POSException calling remotableService.resumeQueryContent(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "ResumeQueryContent", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ResumeQueryContent", "() - Returning " + result);
      return result;
    }

    public int CancelQueryContent()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CancelQueryContent", "() - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        remoteableService.cancelQueryContent();
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "CancelQueryContent", "POSException calling remotableService.cancelQueryContent(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "CancelQueryContent", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CancelQueryContent", "() - Returning " + result);
      return result;
    }

    public int InitializeMedium(string arg1)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "InitializeMedium", "(" + arg1 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // arg1 is decoded before the call.
        remoteableService.initializeMedium(binaryConverter.DecodeToString(arg1));
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "InitializeMedium", "POSException calling remotableService.initializeMedium(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "InitializeMedium", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "InitializeMedium", "(" + arg1 + ") - Returning " + result);
      return result;
    }

    public int EraseMedium()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "EraseMedium", "() - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        remoteableService.eraseMedium();
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "EraseMedium", "POSException calling remotableService.eraseMedium(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "EraseMedium", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "EraseMedium", "() - Returning " + result);
      return result;
    }

    public int COFreezeEvents(bool Freeze)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", "(" + Freeze + ")");
      // Example: COM sets Freeze true while the application's FreezeEvents is false; the device
      // object receives true, and it only becomes false again when both flags are false.
      coFreezeEvents = Freeze;
      remoteableService.FreezeEvents = coFreezeEvents || freezeEvents;
      return (int)OPOS_Results.OPOS_SUCCESS;
    }

    public int GetOpenResult()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "GetOpenResult", "Returning = " + openResult);
      // Returns the stored value without contacting the device object, so it answers after a
      // failed open too.
      return openResult;
    }

    /// <summary>
    /// Called at the start of most methods so that ResultCode and ResultCodeExtended describe only
    /// the latest call.
    /// </summary>
    private void clearErrorCodes()
    {
      resultCode = (int)OPOS_Results.OPOS_SUCCESS;
      resultCodeExtended = 0;
    }

    //**********************  Properties ************************//

    public int GetPropertyNumber(int PropIndex)
    {
      // Reading ResultCode or ResultCodeExtended must not clear them, or the caller could never
      // see the previous call's result; any other index clears both first.
      if (PropIndex != (int)OPOS_ElectronicJournal.PIDX_ResultCode
          && PropIndex != (int)OPOS_ElectronicJournal.PIDX_ResultCodeExtended)
        this.clearErrorCodes();
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "GetPropertyNumber", "(" + PropIndex + " - " + (OPOS_ElectronicJournal)PropIndex + ") - Entry");

      try
      {
        // Boolean properties from the device object become 1 or 0; integer properties are returned
        // as the device object gives them.
        switch ((OPOS_ElectronicJournal)PropIndex)
        {
          // The two result codes and BinaryConversion are answered from local state without
          // contacting the device service.
          case OPOS_ElectronicJournal.PIDX_ResultCode: return resultCode;
          case OPOS_ElectronicJournal.PIDX_ResultCodeExtended: return resultCodeExtended;
          case OPOS_ElectronicJournal.PIDX_BinaryConversion: return (int)binaryConverter.BinaryConversion;
          case OPOS_ElectronicJournal.PIDX_Claimed: return remoteableService.Claimed ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_DataEventEnabled: return remoteableService.DataEventEnabled ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_DeviceEnabled: return remoteableService.DeviceEnabled ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_FreezeEvents: return remoteableService.FreezeEvents ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_OutputID: return remoteableService.OutputID;
          case OPOS_ElectronicJournal.PIDX_ServiceObjectVersion: return remoteableService.DeviceServiceVersion;
          case OPOS_ElectronicJournal.PIDX_State: return remoteableService.State;
          case OPOS_ElectronicJournal.PIDX_AutoDisable: return remoteableService.AutoDisable ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_DataCount: return remoteableService.DataCount;
          case OPOS_ElectronicJournal.PIDX_PowerNotify: return remoteableService.PowerNotify;
          case OPOS_ElectronicJournal.PIDX_PowerState: return remoteableService.PowerState;
          case OPOS_ElectronicJournal.PIDX_CapPowerReporting: return remoteableService.CapPowerReporting;
          case OPOS_ElectronicJournal.PIDX_CapStatisticsReporting: return remoteableService.CapStatisticsReporting ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapUpdateStatistics: return remoteableService.CapUpdateStatistics ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapCompareFirmwareVersion: return remoteableService.CapCompareFirmwareVersion ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapUpdateFirmware: return remoteableService.CapUpdateFirmware ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_AsyncMode: return remoteableService.AsyncMode ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_FlagWhenIdle: return remoteableService.FlagWhenIdle ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_MediumIsAvailable: return remoteableService.MediumIsAvailable ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_Station: return remoteableService.Station;
          case OPOS_ElectronicJournal.PIDX_StorageEnabled: return remoteableService.StorageEnabled ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_Suspended: return remoteableService.Suspended ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_WaterMark: return remoteableService.WaterMark ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapAddMarker: return remoteableService.CapAddMarker ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapErasableMedium: return remoteableService.CapErasableMedium ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapInitializeMedium: return remoteableService.CapInitializeMedium ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapMediumIsAvailable: return remoteableService.CapMediumIsAvailable ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapPrintContent: return remoteableService.CapPrintContent ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapPrintContentFile: return remoteableService.CapPrintContentFile ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapRetrieveCurrentMarker: return remoteableService.CapRetrieveCurrentMarker ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapRetrieveMarker: return remoteableService.CapRetrieveMarker ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapRetrieveMarkerByDateTime: return remoteableService.CapRetrieveMarkerByDateTime ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapRetrieveMarkersDateTime: return remoteableService.CapRetrieveMarkersDateTime ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapStation: return remoteableService.CapStation;
          case OPOS_ElectronicJournal.PIDX_CapStorageEnabled: return remoteableService.CapStorageEnabled ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapSuspendPrintContent: return remoteableService.CapSuspendPrintContent ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapSuspendQueryContent: return remoteableService.CapSuspendQueryContent ? 1 : 0;
          case OPOS_ElectronicJournal.PIDX_CapWaterMark: return remoteableService.CapWaterMark ? 1 : 0;
        }
      }
      catch (PointOfServiceException ex)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "GetPropertyNumber", "POSException reading " + (OPOS_ElectronicJournal)PropIndex + ", ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
        // A read the device object refuses records its codes and returns 0.
        resultCode = ex.ErrorCode;
        resultCodeExtended = ex.ErrorCodeExtended;
        return 0;
      }
      // Reached only when no case matched: an unlisted index gives OPOS_E_ILLEGAL and 0.
      // Exceptions other than PointOfServiceException are not caught here and reach the caller.
      this.resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
      return 0;
    }

    public void SetPropertyNumber(int PropIndex, int Number)
    {
      this.clearErrorCodes();
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex + " - " + (OPOS_ElectronicJournal)PropIndex + ", " + Number + ") - Entry");

      try
      {
        switch ((OPOS_ElectronicJournal)PropIndex)
        {
          case OPOS_ElectronicJournal.PIDX_BinaryConversion:
            // The internal health check acts as a probe of the device state before the conversion
            // mode changes; it clears and sets the result codes itself.
            int retCode = this.CheckHealth(OPOSConstants.OPOS_CH_INTERNAL);
            switch (retCode)
            {
              // Example: the device is open but not claimed, so CheckHealth returns
              // OPOS_E_NOTCLAIMED; that still counts as acceptable, the codes are reset to success
              // and the new mode is stored.
              case (int)OPOS_Results.OPOS_SUCCESS:
              case (int)OPOS_Results.OPOS_E_NOTCLAIMED:
              case (int)OPOS_Results.OPOS_E_DISABLED:
                this.resultCode = (int)OPOS_Results.OPOS_SUCCESS;
                this.resultCodeExtended = 0;
                // Number is cast without a range check; if the converter rejects it with a
                // BinaryConverterException, the catch below records that exception's codes.
                binaryConverter.BinaryConversion = (OPOS_BinaryConversion)Number;
                break;
              default:
                // Any other result is kept in resultCode and the conversion mode is left
                // unchanged.
                this.resultCode = retCode;
                break;
            }
            break;
          case OPOS_ElectronicJournal.PIDX_FreezeEvents:
            // The application's value is written to the device object on its own, without the
            // COFreezeEvents flag; COFreezeEvents ORs the two when it is next called.
            freezeEvents = Number != 0;
            remoteableService.FreezeEvents = freezeEvents;
            break;
          // Boolean properties treat any non-zero Number as true; PowerNotify and Station are
          // passed on as integers.
          case OPOS_ElectronicJournal.PIDX_DeviceEnabled: remoteableService.DeviceEnabled = Number != 0; break;
          case OPOS_ElectronicJournal.PIDX_DataEventEnabled: remoteableService.DataEventEnabled = Number != 0; break;
          case OPOS_ElectronicJournal.PIDX_AutoDisable: remoteableService.AutoDisable = Number != 0; break;
          case OPOS_ElectronicJournal.PIDX_PowerNotify: remoteableService.PowerNotify = Number; break;
          case OPOS_ElectronicJournal.PIDX_AsyncMode: remoteableService.AsyncMode = Number != 0; break;
          case OPOS_ElectronicJournal.PIDX_FlagWhenIdle: remoteableService.FlagWhenIdle = Number != 0; break;
          case OPOS_ElectronicJournal.PIDX_Station: remoteableService.Station = Number; break;
          case OPOS_ElectronicJournal.PIDX_StorageEnabled: remoteableService.StorageEnabled = Number != 0; break;
          case OPOS_ElectronicJournal.PIDX_WaterMark: remoteableService.WaterMark = Number != 0; break;
          default:
            // Indices not listed, read-only ones included, give OPOS_E_ILLEGAL.
            this.resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
            break;
        }
      }
      catch (BinaryConverterException bce)
      {
        // Converter failures set both codes from the exception; nothing is returned to the caller,
        // who reads them through GetPropertyNumber.
        resultCode = bce.ErrorCode;
        resultCodeExtended = bce.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "SetPropertyNumber", "BinaryConverterException, resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (PointOfServiceException poe)
      {
        resultCode = poe.ErrorCode;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "SetPropertyNumber", "POSException setting " + (OPOS_ElectronicJournal)PropIndex + ", resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex + " - " + (OPOS_ElectronicJournal)PropIndex + ", " + Number + ") - Exit");
    }

    public string GetPropertyString(int PropIndex)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "(" + PropIndex + " - " + (OPOS_ElectronicJournal)PropIndex + ") - Entry");

      // Unlike GetPropertyNumber, this clears the codes on every read, whatever the index.
      this.clearErrorCodes();
      try
      {
        switch ((OPOS_ElectronicJournal)PropIndex)
        {
          // Strings are returned as the device object gives them, without passing through
          // binaryConverter.
          case OPOS_ElectronicJournal.PIDX_CheckHealthText: return remoteableService.CheckHealthText;
          case OPOS_ElectronicJournal.PIDX_ServiceObjectDescription: return remoteableService.DeviceServiceDescription;
          case OPOS_ElectronicJournal.PIDX_DeviceName: return remoteableService.PhysicalDeviceName;
          case OPOS_ElectronicJournal.PIDX_DeviceDescription: return remoteableService.PhysicalDeviceDescription;
          case OPOS_ElectronicJournal.PIDX_MediumID: return remoteableService.MediumID;
        }
      }
      catch (PointOfServiceException ex)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "GetPropertyString", "POSException reading " + (OPOS_ElectronicJournal)PropIndex + ", ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
        resultCode = ex.ErrorCode;
        resultCodeExtended = ex.ErrorCodeExtended;
        // "[Error]" is returned both when the device object refuses the read and, below, for an
        // unknown index; only resultCode tells the two apart.
        return "[Error]";
      }
      this.resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
      return "[Error]";
    }

    public void SetPropertyString(int PropIndex, string String)
    {
      this.clearErrorCodes();
      // No string property can be set: every call leaves OPOS_E_ILLEGAL in resultCode and ignores
      // the String argument.
      this.resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
    }
  }
}
