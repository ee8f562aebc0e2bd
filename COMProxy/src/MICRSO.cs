/*
 * Bridges a COM-facing MICR service object to a device object that lives in a separate service
 * process reached over .NET Remoting. The constructor picks an IPC or TCP channel and creates the
 * remote MICR object by client activation. It keeps that object's lease alive with a sponsor and
 * chains the remote events through wrapper objects into four private handlers. Most public methods
 * clear the shared resultCode and resultCodeExtended, forward the call to the remote object, and
 * turn a PointOfServiceException into both the returned code and those two fields, which
 * GetPropertyNumber later reports. OpenService stores the COM callback interface that the handlers
 * need, and CloseService takes the event chain and sponsor apart again.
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
  /// COM clients create this class through its ProgID; as an IMICR implementation its methods
  /// report OPOS result codes as int return values, with details kept in resultCode and
  /// resultCodeExtended.
  /// </summary>
  [ProgId("IBM.SDIMICRSO")]
  public class MICRSO : IMICR
  {
    /// <summary>
    /// The IDispatch object passed to OpenService; the event handlers call it late-bound or hand it
    /// to queued events, so it is null until OpenService runs.
    /// </summary>
    private object coInterface;
    /// <summary>
    /// Transparent proxy to the client-activated MICR object in the device service; set in the
    /// constructor and set to null by CloseService.
    /// </summary>
    private MICR remoteableService;
    /// <summary>
    /// Status of the most recent call, read back through PIDX_ResultCode; most methods reset it
    /// with clearErrorCodes before doing anything else.
    /// </summary>
    private int resultCode = (int)OPOS_Results.OPOS_SUCCESS;
    private int resultCodeExtended = 0;
    /// <summary>
    /// Value returned by GetOpenResult: OPOS_SUCCESS after a successful open, OPOS_ORS_SPECIFIC
    /// after a failed one, and the default 0 before OpenService has run.
    /// </summary>
    private int openResult;
    private BinaryConverter binaryConverter;
    private ClientSponsor sponsor;
    /// <summary>
    /// Freeze request from the control object through COFreezeEvents; that method ORs it with
    /// freezeEvents before writing the remote property.
    /// </summary>
    private bool coFreezeEvents;
    /// <summary>
    /// Freeze request made by the application through SetPropertyNumber with PIDX_FreezeEvents.
    /// </summary>
    private bool freezeEvents;
    /// <summary>
    /// True from a successful OpenService until CloseService reaches the sponsor cleanup; the
    /// finalizer closes the device only while it is true.
    /// </summary>
    private bool opened = false;
    private TraceLogger traceLogger;
    private IChannel theChannel;
    /// <summary>
    /// This process; its Id goes with the device name to the remote open call.
    /// </summary>
    private Process OPOSAppProcess;
    /// <summary>
    /// Each wrapper relays one event kind: the remote service raises the event on the wrapper's
    /// LocallyHandle method, and the wrapper raises its local delegate, which is bound to the
    /// matching on* handler in this class.
    /// </summary>
    private StatusUpdateEventWrapper statusUpdateEventWrapper;
    private DataEventWrapper dataEventWrapper;
    private DirectIOEventWrapper directIOEventWrapper;
    private ErrorEventWrapper errorEventWrapper;

    /// <summary>
    /// Shared counter for queued status-update and DirectIO events, incremented before each is
    /// queued so both kinds are numbered in one sequence; as a uint in the default unchecked
    /// context it wraps to 0 after 4294967295.
    /// </summary>
    private uint sequenceNumber = 0;
    /// <summary>
    /// Created by the first queued event, so it stays null while only data or error events have
    /// arrived.
    /// </summary>
    private GenericEventsQueue eventsQueue = null;

    public MICRSO()
    {
      // Tracing starts under the class name with an empty device name; OpenService initialises it
      // again with the real class and device names.
      traceLogger = new TraceLogger();
      traceLogger.InitializeTrace("MICR", String.Empty);
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "MICRSO", "Remoting Started ...");

      opened = false;
      try
      {
        // The process Id is needed later by OpenService; if it cannot be read, the constructor
        // returns here, before any channel, converter or remote object is set up.
        OPOSAppProcess = Process.GetCurrentProcess();
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, ToString(), "Current Process: " + OPOSAppProcess.Id.ToString());
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, ToString(), "Exception: " + e.Message);
        return;
      }

      // The converter shares the trace logger and translates strings between their COM form and
      // plain text for the statistics, firmware and DirectIO paths.
      binaryConverter = new BinaryConverter(traceLogger);

      // The remoting channel to the device service: IPC when available, TCP when
      // AIP_OPOS_FORCE_TCP is ON or IPC is missing.
      BinaryClientFormatterSinkProvider cp = new BinaryClientFormatterSinkProvider();
      BinaryServerFormatterSinkProvider sp = new BinaryServerFormatterSinkProvider();
      // The server sink accepts the full type range so the service can call back into this process
      // with the event data and delegates this class subscribes; the IPC path passes the same
      // level as the string Full.
      sp.TypeFilterLevel = TypeFilterLevel.Full;
      IDictionary properties = new Hashtable();
      UrlAttribute[] urlAttr = new UrlAttribute[1];
      bool foundIpc = false;

      // The comparison ignores case, so on, On and ON all force TCP; an unset or different value
      // goes on to the IPC search.
      string force_tcpchannel = Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_TCP");
      if ((force_tcpchannel != null) && (String.Compare(force_tcpchannel, "ON", true) == 0))
      {
        if (traceLogger.isActive())
        {
          traceLogger.Write(TraceLevel.Verbose, "MICRSO", "AIP_OPOS_FORCE_TCP is ON");
          Console.WriteLine("AIP_OPOS_FORCE_TCP is ON");
        }
      }
      else
      {
        // IpcChannel is looked up by name among the types of the remoting assembly that holds
        // TcpChannel and is created by reflection, so IPC is used only when that assembly provides
        // the type; foundIpc records the outcome.
        foreach (Type t in typeof(TcpChannel).Assembly.GetTypes())
        {
          if (t.Name.Equals("IpcChannel"))
          {
            foundIpc = true;
            properties["name"] = "POSServiceChannel";
            // A fresh GUID gives each instance its own local IPC port name for callbacks from the
            // service.
            properties["portName"] = Guid.NewGuid().ToString();
            properties["typeFilterLevel"] = "Full";
            // The authorized group controls which accounts may connect to this instance's IPC
            // port; its value comes from the SID helper in the service-object library.
            properties["authorizedGroup"] = ibm.pos.serviceobjects.SID.getRegionalEveryoneFromSID();
            Object[] chanparams = { properties, cp, sp };
            theChannel = (IChannel)Activator.CreateInstance(t, chanparams);
            // Activation requests go to the service's fixed IPC port and object URI.
            urlAttr[0] = new UrlAttribute("ipc://POSService/IBMPOSServices");
            break;
          }
        }
      }
      // TCP fallback: port 0 lets the system pick a free port for callbacks, rejectRemoteRequests
      // limits the listener to requests from the local machine, and a GUID name keeps the channel
      // name distinct.
      if (foundIpc == false)
      {
        properties["port"] = 0x0;
        properties["rejectRemoteRequests"] = true;
        properties["name"] = Guid.NewGuid().ToString();
        properties["typeFilterLevel"] = TypeFilterLevel.Full;
        theChannel = new TcpChannel(properties, cp, sp);
        // The service is reached at a fixed loopback port and the same object URI as on the IPC
        // path.
        urlAttr[0] = new UrlAttribute("tcp://127.0.0.1:8051/IBMPOSServices");
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "MICRSO", "IPCFound = " + foundIpc.ToString());

      try
      {
        // Channels are registered per application domain; registering a name that is already taken
        // throws RemotingException. Because the IPC name is fixed as POSServiceChannel, a second
        // instance in the same domain hits this case, which is logged so construction can go on.
        ChannelServices.RegisterChannel(theChannel, false);
      }
      catch (RemotingException)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Verbose, "MICRSO", "Channel " + theChannel.ChannelName + " was already registered");
      }

      // The device object, created in the device service (client activation), and its sponsor
      Type typeRemoteObject = typeof(MICR);
      // The URL attribute makes CreateInstance activate the MICR type inside the service process;
      // Unwrap then yields a proxy, so every later member access on remoteableService is a remote
      // call.
      ObjectHandle localHandle = Activator.CreateInstance(Assembly.GetAssembly(typeRemoteObject).ToString(), typeRemoteObject.ToString(), urlAttr);
      remoteableService = (MICR)localHandle.Unwrap();
      ILease lease = (ILease)remoteableService.GetLifetimeService();
      // The sponsor answers each renewal request from the remote lease with a one-second
      // extension, so the remote object stays alive while this sponsor is registered; CloseService
      // unregisters and closes it.
      sponsor = new ClientSponsor(new TimeSpan(0, 0, 1));
      sponsor.Register(remoteableService);

      // Each chain is wired from the inside out: the handler is attached to the wrapper before the
      // wrapper is attached to the remote event, so an event raised right after subscription
      // already reaches the handler.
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

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "MICRSO", "Remoting completed.");
      // The listener is released once construction is done; OpenService calls InitializeTrace
      // again before tracing the open.
      traceLogger.ReleaseListener();
    }

    ~MICRSO()
    {
      // Only an instance that was opened and not yet closed is closed here; any exception is
      // swallowed because an exception that escapes a finalizer ends the process.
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
      // Status updates are not sent straight to the COM interface.
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", "Status = " + arg.Status);
      // Each update gets the next sequence number and is wrapped, with the SOStatusUpdate method
      // name and coInterface, in a SendEventToMCS added to the queue, which then takes over
      // delivery.
      ++sequenceNumber;
      if (eventsQueue == null)
        eventsQueue = new GenericEventsQueue();
      eventsQueue.Add(new SendEventToMCS(traceLogger, sequenceNumber, "SOStatusUpdate", coInterface, new object[] { arg.Status }));
    }

    private void onData(object o, DataEventArgs arg)
    {
      // Data events bypass the queue and the sequence counter.
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onData", "Status = " + arg.Status);
      // SOData is called at once by late binding on the stored IDispatch object, with the status
      // as its only argument.
      coInterface.GetType().InvokeMember("SOData", BindingFlags.InvokeMethod, null, coInterface, new object[] { arg.Status });
    }

    private void onDirectIO(object o, DirectIOEventArgs arg)
    {
      // The third argument stays an empty string when there is no blob. Otherwise the blob is
      // taken as a string, turned into bytes with the system default ANSI code page and encoded by
      // the converter, so its form follows the current BinaryConversion setting.
      object[] aobjMyParams = { arg.EventNumber, arg.Data, string.Empty };
      if (arg.Blob != null)
        aobjMyParams[2] = binaryConverter.Encode(System.Text.Encoding.Default.GetBytes((string)arg.Blob));
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onDirectIO", "EventNumber = " + aobjMyParams[0] + ", Data = " + aobjMyParams[1] + ", String = " + aobjMyParams[2]);
      // DirectIO events share the status-update counter and queue, so the two kinds keep one
      // common order.
      ++sequenceNumber;
      if (eventsQueue == null)
        eventsQueue = new GenericEventsQueue();
      eventsQueue.Add(new SendEventToMCS(traceLogger, sequenceNumber, "SODirectIO", coInterface, aobjMyParams));
    }

    private void onError(object o, ErrorEventArgs arg)
    {
      object[] aobjMyParams = { arg.ErrorCode, arg.ErrorCodeExtended, arg.ErrorLocus, arg.ErrorResponse };
      // All four arguments are marked as by-reference so the late-bound SOError call can write
      // back into the array; only the fourth slot, the error response, is read afterwards.
      ParameterModifier pm = new ParameterModifier(4);
      pm[0] = true;
      pm[1] = true;
      pm[2] = true;
      pm[3] = true;
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onError", "ErrorCode = " + arg.ErrorCode + ", ErrorCodeExtended = " + arg.ErrorCodeExtended + ", ErrorLocus = " + arg.ErrorLocus + ", ErrorResponse before = " + arg.ErrorResponse);
      // Late binding through InvokeMember lets SOError run on whatever object the COM client
      // passed in, without a compiled interface for it.
      coInterface.GetType().InvokeMember("SOError", BindingFlags.InvokeMethod, null, coInterface, aobjMyParams, new ParameterModifier[] { pm }, null, null);
      // The response chosen by the application replaces the one in the event args and is written
      // to the remote object before ErrorResponseSetSignal is called, so the new value is in place
      // by the time the service is signalled.
      arg.ErrorResponse = (int)aobjMyParams[3];
      remoteableService.ErrorResponse = arg.ErrorResponse;
      remoteableService.ErrorResponseSetSignal();
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "onError", "ErrorResponse after = " + arg.ErrorResponse);
    }

    //**********************  Methods ************************//

    public int OpenService(string DeviceClass, string DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface)
    {
      // Tracing is initialised again with the real device class and name, because the constructor
      // started it without a device name and then released the listener.
      traceLogger.InitializeTrace(DeviceClass, DeviceName);
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ", " + COInterface + ") - Entry");

      // Stored before the remote open so that events raised during or right after opening already
      // have a callback target.
      coInterface = COInterface;
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      // Codes are cleared first so that ResultCode and ResultCodeExtended afterwards describe this
      // call alone.
      this.clearErrorCodes();
      try
      {
        // The device name and this process's Id go to the remote open call.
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
        // Any exception other than PointOfServiceException, such as a remoting failure, is logged
        // and returned as OPOS_E_FAILURE.
        result = (int)OPOS_Results.OPOS_E_FAILURE;
      }

      // Only a successful open sets opened, which the finalizer checks; a failed open records
      // OPOS_ORS_SPECIFIC for GetOpenResult.
      if (result == (int)OPOS_Results.OPOS_SUCCESS)
      {
        openResult = (int)OPOS_Results.OPOS_SUCCESS;
        opened = true;
      }
      else
        openResult = (int)OPOS_OpenResults.OPOS_ORS_SPECIFIC;
      // The converter receives the device name whether or not the open succeeded.
      binaryConverter.setDeviceName(DeviceName);

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ") - returning " + result);
      return result;
    }

    public int CloseService()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - Entry");

      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // Only a PointOfServiceException from close is caught here; the event and sponsor cleanup
        // below then runs after it.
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
        // Removal uses new delegate instances; delegate removal matches by target and method, so
        // these detach the delegates attached in the constructor.
        remoteableService.statusUpdateEvents -= new StatusUpdateEvent(statusUpdateEventWrapper.LocallyHandleStatusUpdate);
        remoteableService.dataEvents -= new DataEvent(dataEventWrapper.LocallyHandleData);
        remoteableService.directIOEvents -= new DirectIOEvent(directIOEventWrapper.LocallyHandleDirectIO);
        remoteableService.errorEvents -= new ErrorEvent(errorEventWrapper.LocallyHandleError);
      }
      if (statusUpdateEventWrapper != null)
        statusUpdateEventWrapper.LocalStatusUpdateDelegate -= new StatusUpdateEvent(onStatusUpdate);
      if (dataEventWrapper != null)
        dataEventWrapper.LocalDataDelegate -= new DataEvent(onData);
      if (directIOEventWrapper != null)
        directIOEventWrapper.LocalDirectIODelegate -= new DirectIOEvent(onDirectIO);
      if (errorEventWrapper != null)
        errorEventWrapper.LocalErrorDelegate -= new ErrorEvent(onError);
      // With the wrappers set to null, a second CloseService call skips the detach steps above.
      statusUpdateEventWrapper = null;
      dataEventWrapper = null;
      directIOEventWrapper = null;
      errorEventWrapper = null;

      // Unregister the objects with the sponsor
      if (sponsor != null && remoteableService != null)
      {
        // opened is cleared only inside this block, which needs both the sponsor and the remote
        // object to still be set.
        opened = false;
        sponsor.Unregister(remoteableService);
        sponsor.Close();
        sponsor = null;
      }
      // Dropping the proxy makes a second CloseService skip the remote close, the event detach and
      // the sponsor steps.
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
        // The remote call signals failure through its bool return and fills resultCode and
        // resultCodeExtended through ref, so a false return copies that code into the result; the
        // statistics string crosses without the binary converter.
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
        // A PointOfServiceException from claim supplies both the returned code and the two stored
        // codes; other exceptions are not caught by this method.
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
        // Same handling as ClaimDevice: only PointOfServiceException is turned into a result code.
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
        // Besides PointOfServiceException, this path also maps any other exception to
        // OPOS_E_FAILURE and stores it in resultCode, leaving resultCodeExtended at 0;
        // SetPropertyNumber relies on this return value.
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
        // Same two-level handling as CheckHealth: a PointOfServiceException supplies both codes,
        // and any other exception gives OPOS_E_FAILURE.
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
        // The argument is decoded from its COM form by the converter before it is sent, so it must
        // be encoded under the current BinaryConversion setting.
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
        // Decoded the same way as ResetStatistics before the remote update call.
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
        // The firmware argument is decoded through the converter, like the statistics arguments.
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
      // The remote signature takes the result as a ref int array, so the value travels in a
      // one-element array that starts with the caller's arg2.
      int[] arg2Array = { arg2 };
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1 + ", " + arg2 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // The first argument is decoded through the converter; the remote side may replace the
        // array or its element.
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
      // Copied back on every path, so after a failure arg2 holds whatever the array holds, which
      // is the input value unless the remote side changed it.
      arg2 = arg2Array[0];
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1 + ", " + arg2 + ") - Returning " + result);
      return result;
    }

    public int DirectIO(int Command, ref int Data, ref string String)
    {
      // Data goes into a one-element array and String is decoded into an object so the remote
      // directIO can replace both through ref.
      int[] dataArray = { Data };
      object decodedString = binaryConverter.DecodeToString(String);
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "DirectIO", "(" + Command + ", " + Data + ", " + String + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // The command number is passed unchanged; the data array and decoded string come back
        // possibly replaced.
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
      // On the way back a null string stays null; otherwise it is re-encoded with the default code
      // page and the converter, the reverse of the decode above.
      if (decodedString == null)
        String = null;
      else
        String = binaryConverter.Encode(System.Text.Encoding.Default.GetBytes((string)decodedString));
      // Data is copied back on every path, including after an exception.
      Data = dataArray[0];
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "DirectIO", "(" + Command + ", " + Data + ", " + String + ") - Returning " + result);
      return result;
    }

    public int ClearInputProperties()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ClearInputProperties", "() - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // Handled like ClearInput: both kinds of failure are caught, with OPOS_E_FAILURE for
        // non-service exceptions.
        remoteableService.clearInputProperties();
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "ClearInputProperties", "POSException calling remotableService.clearInputProperties(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "ClearInputProperties", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "ClearInputProperties", "() - Returning " + result);
      return result;
    }

    public int BeginInsertion(int arg1)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "BeginInsertion", "(" + arg1 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // The argument is forwarded unchanged to the remote beginInsertion.
        remoteableService.beginInsertion(arg1);
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "BeginInsertion", "POSException calling remotableService.beginInsertion(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "BeginInsertion", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "BeginInsertion", "(" + arg1 + ") - Returning " + result);
      return result;
    }

    public int EndInsertion()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "EndInsertion", "() - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // Only the result codes differ between success and failure; nothing local changes state.
        remoteableService.endInsertion();
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "EndInsertion", "POSException calling remotableService.endInsertion(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "EndInsertion", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "EndInsertion", "() - Returning " + result);
      return result;
    }

    public int BeginRemoval(int arg1)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "BeginRemoval", "(" + arg1 + ") - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // The argument is forwarded unchanged to the remote beginRemoval.
        remoteableService.beginRemoval(arg1);
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "BeginRemoval", "POSException calling remotableService.beginRemoval(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "BeginRemoval", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "BeginRemoval", "(" + arg1 + ") - Returning " + result);
      return result;
    }

    public int EndRemoval()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "EndRemoval", "() - Entry");
      int result = (int)OPOS_Results.OPOS_SUCCESS;
      this.clearErrorCodes();
      try
      {
        // Same result-code handling as EndInsertion.
        remoteableService.endRemoval();
      }
      catch (PointOfServiceException poe)
      {
        result = poe.ErrorCode;
        resultCode = result;
        resultCodeExtended = poe.ErrorCodeExtended;
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "EndRemoval", "POSException calling remotableService.endRemoval(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }
      catch (Exception e)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "EndRemoval", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
        result = (int)OPOS_Results.OPOS_E_FAILURE;
        resultCode = result;
      }
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "EndRemoval", "() - Returning " + result);
      return result;
    }

    public int COFreezeEvents(bool Freeze)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", "(" + Freeze + ")");
      // The remote setting is the OR of both freeze flags. For example, coFreezeEvents true with
      // freezeEvents false writes true, and unfreezing here leaves the remote events frozen while
      // the application flag is still set.
      coFreezeEvents = Freeze;
      // This method does not clear the error codes and returns OPOS_SUCCESS after the write; an
      // exception from the remote setter is not caught here.
      remoteableService.FreezeEvents = coFreezeEvents || freezeEvents;
      return (int)OPOS_Results.OPOS_SUCCESS;
    }

    public int GetOpenResult()
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "GetOpenResult", "Returning = " + openResult);
      // Does not touch resultCode or the remote object; it only reports the value OpenService
      // recorded.
      return openResult;
    }

    private void clearErrorCodes()
    {
      // Success with extended code 0 is the starting point each forwarded call then overwrites on
      // failure.
      resultCode = (int)OPOS_Results.OPOS_SUCCESS;
      resultCodeExtended = 0;
    }

    //**********************  Properties ************************//

    public int GetPropertyNumber(int PropIndex)
    {
      // Reading ResultCode or ResultCodeExtended must not clear them, or the status of the
      // previous call would be lost; every other read starts from success.
      if (PropIndex != (int)OPOS_MICR.PIDX_ResultCode
          && PropIndex != (int)OPOS_MICR.PIDX_ResultCodeExtended)
        this.clearErrorCodes();
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "GetPropertyNumber", "(" + PropIndex + " - " + (OPOS_MICR)PropIndex + ") - Entry");

      try
      {
        switch ((OPOS_MICR)PropIndex)
        {
          case OPOS_MICR.PIDX_ResultCode: return resultCode;
          case OPOS_MICR.PIDX_ResultCodeExtended: return resultCodeExtended;
          // BinaryConversion is held by the local converter, not by the remote object.
          case OPOS_MICR.PIDX_BinaryConversion: return (int)binaryConverter.BinaryConversion;
          // Boolean remote properties are returned as 1 for true and 0 for false.
          case OPOS_MICR.PIDX_Claimed: return remoteableService.Claimed ? 1 : 0;
          case OPOS_MICR.PIDX_DataEventEnabled: return remoteableService.DataEventEnabled ? 1 : 0;
          case OPOS_MICR.PIDX_DeviceEnabled: return remoteableService.DeviceEnabled ? 1 : 0;
          case OPOS_MICR.PIDX_FreezeEvents: return remoteableService.FreezeEvents ? 1 : 0;
          case OPOS_MICR.PIDX_ServiceObjectVersion: return remoteableService.DeviceServiceVersion;
          case OPOS_MICR.PIDX_State: return remoteableService.State;
          case OPOS_MICR.PIDX_AutoDisable: return remoteableService.AutoDisable ? 1 : 0;
          case OPOS_MICR.PIDX_DataCount: return remoteableService.DataCount;
          case OPOS_MICR.PIDX_PowerNotify: return remoteableService.PowerNotify;
          case OPOS_MICR.PIDX_PowerState: return remoteableService.PowerState;
          case OPOS_MICR.PIDX_CapPowerReporting: return remoteableService.CapPowerReporting;
          case OPOS_MICR.PIDX_CapStatisticsReporting: return remoteableService.CapStatisticsReporting ? 1 : 0;
          case OPOS_MICR.PIDX_CapUpdateStatistics: return remoteableService.CapUpdateStatistics ? 1 : 0;
          case OPOS_MICR.PIDX_CapCompareFirmwareVersion: return remoteableService.CapCompareFirmwareVersion ? 1 : 0;
          case OPOS_MICR.PIDX_CapUpdateFirmware: return remoteableService.CapUpdateFirmware ? 1 : 0;
          case OPOS_MICR.PIDX_CheckType: return remoteableService.CheckType;
          case OPOS_MICR.PIDX_CountryCode: return remoteableService.CountryCode;
          case OPOS_MICR.PIDX_CapValidationDevice: return remoteableService.CapValidationDevice ? 1 : 0;
        }
      }
      catch (PointOfServiceException ex)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "GetPropertyNumber", "POSException reading " + (OPOS_MICR)PropIndex + ", ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
        resultCode = ex.ErrorCode;
        resultCodeExtended = ex.ErrorCodeExtended;
        // A failed remote read returns 0 and leaves the exception's codes for the application to
        // query.
        return 0;
      }
      // Reached only for an index that no case handles: the read gives 0 with OPOS_E_ILLEGAL in
      // resultCode.
      this.resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
      return 0;
    }

    public void SetPropertyNumber(int PropIndex, int Number)
    {
      this.clearErrorCodes();
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex + " - " + (OPOS_MICR)PropIndex + ", " + Number + ") - Entry");

      try
      {
        switch ((OPOS_MICR)PropIndex)
        {
          // BinaryConversion may change only when an internal health check shows the device open.
          case OPOS_MICR.PIDX_BinaryConversion:
            // CheckHealth clears and sets the codes itself. Success, not-claimed and disabled all
            // count as open; any other return, such as a closed-device code, goes into resultCode
            // and the setting stays unchanged.
            int retCode = this.CheckHealth(OPOSConstants.OPOS_CH_INTERNAL);
            switch (retCode)
            {
              case (int)OPOS_Results.OPOS_SUCCESS:
              case (int)OPOS_Results.OPOS_E_NOTCLAIMED:
              case (int)OPOS_Results.OPOS_E_DISABLED:
                this.resultCode = (int)OPOS_Results.OPOS_SUCCESS;
                this.resultCodeExtended = 0;
                // Number is cast to the enum without a range check here; any
                // BinaryConverterException raised by the converter is handled below.
                binaryConverter.BinaryConversion = (OPOS_BinaryConversion)Number;
                break;
              default:
                this.resultCode = retCode;
                break;
            }
            break;
          case OPOS_MICR.PIDX_FreezeEvents:
            // Nonzero means freeze. Unlike COFreezeEvents, this writes the application flag alone
            // to the remote object, without ORing in coFreezeEvents.
            freezeEvents = Number != 0;
            remoteableService.FreezeEvents = freezeEvents;
            break;
          // Nonzero numbers mean true for the boolean properties, so 2 and -1 both enable.
          case OPOS_MICR.PIDX_DeviceEnabled: remoteableService.DeviceEnabled = Number != 0; break;
          case OPOS_MICR.PIDX_DataEventEnabled: remoteableService.DataEventEnabled = Number != 0; break;
          case OPOS_MICR.PIDX_AutoDisable: remoteableService.AutoDisable = Number != 0; break;
          case OPOS_MICR.PIDX_PowerNotify: remoteableService.PowerNotify = Number; break;
          default:
            // Read-only and unknown indexes give OPOS_E_ILLEGAL, and the value is ignored.
            this.resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
            break;
        }
      }
      catch (BinaryConverterException bce)
      {
        // Converter errors have their own handler, listed before PointOfServiceException, so their
        // codes are recorded with a converter-specific log line.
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
          traceLogger.Write(TraceLevel.Error, "SetPropertyNumber", "POSException setting " + (OPOS_MICR)PropIndex + ", resultCode = " + resultCode + " extended = " + resultCodeExtended);
      }

      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex + " - " + (OPOS_MICR)PropIndex + ", " + Number + ") - Exit");
    }

    public string GetPropertyString(int PropIndex)
    {
      if (traceLogger.isActive())
        traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "(" + PropIndex + " - " + (OPOS_MICR)PropIndex + ") - Entry");

      // Codes are cleared on every string read, since no string property reports them.
      this.clearErrorCodes();
      try
      {
        switch ((OPOS_MICR)PropIndex)
        {
          case OPOS_MICR.PIDX_CheckHealthText: return remoteableService.CheckHealthText;
          case OPOS_MICR.PIDX_ServiceObjectDescription: return remoteableService.DeviceServiceDescription;
          case OPOS_MICR.PIDX_DeviceName: return remoteableService.PhysicalDeviceName;
          case OPOS_MICR.PIDX_DeviceDescription: return remoteableService.PhysicalDeviceDescription;
          case OPOS_MICR.PIDX_AccountNumber: return remoteableService.AccountNumber;
          case OPOS_MICR.PIDX_Amount: return remoteableService.Amount;
          case OPOS_MICR.PIDX_BankNumber: return remoteableService.BankNumber;
          case OPOS_MICR.PIDX_EPC: return remoteableService.EPC;
          case OPOS_MICR.PIDX_RawData: return remoteableService.RawData;
          case OPOS_MICR.PIDX_SerialNumber: return remoteableService.SerialNumber;
          case OPOS_MICR.PIDX_TransitNumber: return remoteableService.TransitNumber;
        }
      }
      catch (PointOfServiceException ex)
      {
        if (traceLogger.isActive())
          traceLogger.Write(TraceLevel.Error, "GetPropertyString", "POSException reading " + (OPOS_MICR)PropIndex + ", ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
        resultCode = ex.ErrorCode;
        resultCodeExtended = ex.ErrorCodeExtended;
        // "[Error]" is returned both for a failed read and, below, for an index with no case;
        // resultCode tells the two apart.
        return "[Error]";
      }
      // Reached only when the index matches no case, so the return value is the error marker with
      // OPOS_E_ILLEGAL.
      this.resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
      return "[Error]";
    }

    public void SetPropertyString(int PropIndex, string String)
    {
      this.clearErrorCodes();
      // No string property can be written through this class: the index and string are ignored,
      // and the call ends with OPOS_E_ILLEGAL and extended code 0.
      this.resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
    }
  }
}
