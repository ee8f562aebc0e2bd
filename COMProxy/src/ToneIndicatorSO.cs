/*
 * Exposes a tone indicator to OPOS COM callers by forwarding each call to a ToneIndicator service
 * reached through .NET Remoting, and by turning its exceptions into OPOS result codes. The
 * constructor picks an IPC or TCP channel, activates the remote service, keeps its lease alive
 * with a sponsor and hooks its events. OpenService then records the control object that the events
 * go to. Status update, direct IO and output complete events are queued as SendEventToMCS items,
 * while error events call SOError at once so the response can flow back. Calls store their outcome
 * in resultCode and resultCodeExtended, which property reads return.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Serialization.Formatters;
using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.constants;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.events;

namespace COMProxy
{
    /// <summary>
    /// ProgId under which COM callers create this class. The members implement IToneIndicator and
    /// return OPOS-style int results.
    /// </summary>
    [ProgId("IBM.SDIToneIndicatorSO")]
    public class ToneIndicatorSO : IToneIndicator
    {
        /// <summary>
        /// OPOS represents booleans as ints, and these are the values returned for true and false
        /// properties.
        /// </summary>
        private const int OposTrue = 1;
        private const int OposFalse = 0;

        /// <summary>
        /// Control object passed to OpenService and called late bound by method name. It is null
        /// until OpenService runs, so events raised before then carry a null target.
        /// </summary>
        private Object coInterface;
        /// <summary>
        /// Proxy to the remote service. It is set in the constructor and set to null by
        /// CloseService.
        /// </summary>
        private ToneIndicator remoteableService;
        /// <summary>
        /// Outcome of the latest call. clearErrorCodes resets it at the start of most calls, and
        /// the PIDX_ResultCode and PIDX_ResultCodeExtended reads return it.
        /// </summary>
        private int resultCode;
        private int resultCodeExtended;
        /// <summary>
        /// OPOS_SUCCESS after a successful OpenService and OPOS_ORS_SPECIFIC after a failed one.
        /// GetOpenResult returns it.
        /// </summary>
        private int openResult;
        /// <summary>
        /// Encodes and decodes strings that cross the COM boundary, according to the
        /// BinaryConversion property.
        /// </summary>
        private BinaryConverter binaryConverter;
        /// <summary>
        /// Lease sponsor that keeps the remote service alive while this proxy holds it.
        /// </summary>
        private ClientSponsor sponsor;
        /// <summary>
        /// Freeze requests from the control object and from the application are kept apart, so that
        /// COFreezeEvents can send the remote service their OR.
        /// </summary>
        private bool coFreezeEvents;
        private bool freezeEvents;
        /// <summary>
        /// True only between a successful OpenService and CloseService. The finalizer closes the
        /// service only when this is set.
        /// </summary>
        private bool opened = false;
        private TraceLogger traceLogger;
        private IChannel theChannel;
        /// <summary>
        /// The current process, whose Id is sent with the remote open request.
        /// </summary>
        private Process OPOSAppProcess;
        /// <summary>
        /// Each wrapper receives one kind of remote event and raises a local delegate bound to the
        /// matching on... handler.
        /// </summary>
        private StatusUpdateEventWrapper statusUpdateEventWrapper;
        private DirectIOEventWrapper directIOEventWrapper;
        private ErrorEventWrapper errorEventWrapper;
        private OutputCompleteEventWrapper outputCompleteEventWrapper;
        /// <summary>
        /// Incremented for each queued event and used only in trace lines.
        /// </summary>
        private uint sequenceNumber;
        /// <summary>
        /// Created by the first queued event, so no queue exists if the device never raises one.
        /// </summary>
        private GenericEventsQueue eventsQueue;

        /// <summary>
        /// Builds the remoting link before any OPOS call is made. Tracing, channel, remote object,
        /// sponsor and event hooks come in that order, because the hooks need the proxy and
        /// activating the proxy needs a registered channel.
        /// </summary>
        public ToneIndicatorSO()
        {
            traceLogger = new TraceLogger();
            traceLogger.InitializeTrace("ToneIndicator", string.Empty);
            traceLogger.Write(TraceLevel.Verbose, "ToneIndicatorSO", "Remoting Started ...");
            // If the current process cannot be read, construction ends here after logging, with no
            // converter, channel or service created.
            try
            {
                OPOSAppProcess = Process.GetCurrentProcess();
                traceLogger.Write(TraceLevel.Verbose, ToString(), "Current Process: " + OPOSAppProcess.Id);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Verbose, ToString(), "Exception: " + e.Message);
                return;
            }
            binaryConverter = new BinaryConverter(traceLogger);

            // A server sink with full type filtering lets callbacks from the remote service, such
            // as event deliveries, be deserialized in this process. The client sink carries the
            // outgoing calls.
            BinaryServerFormatterSinkProvider serverSinkProv = new BinaryServerFormatterSinkProvider();
            serverSinkProv.TypeFilterLevel = TypeFilterLevel.Full;
            BinaryClientFormatterSinkProvider clientSinkProv = new BinaryClientFormatterSinkProvider();
            System.Collections.IDictionary props = new System.Collections.Hashtable();
            UrlAttribute[] urlAttributes = new UrlAttribute[1];
            // Stays false when TCP is forced or no IpcChannel type is found, which selects the TCP
            // branch below.
            bool ipcFound = false;

            // If this environment variable is ON, the IPC search is skipped. The comparison
            // ignores case, so "on" also counts.
            string forceTcp = Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_TCP");
            if (forceTcp != null && string.Compare(forceTcp, "ON", true) == 0)
            {
                traceLogger.Write(TraceLevel.Verbose, "ToneIndicatorSO", "AIP_OPOS_FORCE_TCP is ON");
            }
            else
            {
                // IpcChannel is looked up by reflection in the remoting assembly that holds
                // TcpChannel. Where that type does not exist, the loop finds nothing and TCP is
                // used instead.
                foreach (Type type in typeof(TcpChannel).Assembly.GetTypes())
                {
                    if (type.Name.Equals("IpcChannel"))
                    {
                        ipcFound = true;
                        props["name"] = "POSServiceChannel";
                        // A new GUID as the port name gives each instance its own pipe for
                        // callbacks.
                        props["portName"] = Guid.NewGuid().ToString();
                        props["typeFilterLevel"] = "Full";
                        // authorizedGroup limits which accounts may connect to the pipe. The value
                        // comes from SID.getRegionalEveryoneFromSID.
                        props["authorizedGroup"] = SID.getRegionalEveryoneFromSID();
                        // Created through Activator because the type is known only at run time.
                        // The constructor chosen takes the properties, the client sink and the
                        // server sink, in that order.
                        theChannel = (IChannel)Activator.CreateInstance(type, new object[] { props, clientSinkProv, serverSinkProv });
                        urlAttributes[0] = new UrlAttribute("ipc://POSService/IBMPOSServices");
                        break;
                    }
                }
            }
            if (!ipcFound)
            {
                // Port 0 lets the system pick any free local port for callbacks, and
                // rejectRemoteRequests refuses connections from other machines.
                props["port"] = 0;
                props["rejectRemoteRequests"] = true;
                // A GUID name keeps this channel from clashing with another TCP channel already
                // registered in the process.
                props["name"] = Guid.NewGuid().ToString();
                props["typeFilterLevel"] = TypeFilterLevel.Full;
                theChannel = new TcpChannel(props, clientSinkProv, serverSinkProv);
                // The service itself is reached at a fixed loopback URL, whatever port this side
                // listens on.
                urlAttributes[0] = new UrlAttribute("tcp://127.0.0.1:8051/IBMPOSServices");
            }
            traceLogger.Write(TraceLevel.Verbose, "ToneIndicatorSO", "IPCFound = " + ipcFound);
            try
            {
                // Registration throws RemotingException when a channel of that name is already
                // registered, for example a second instance in one process taking the IPC branch.
                // That case is only logged, and construction goes on.
                ChannelServices.RegisterChannel(theChannel, false);
            }
            catch (RemotingException)
            {
                traceLogger.Write(TraceLevel.Verbose, "ToneIndicatorSO", "Channel " + theChannel.ChannelName + " was already registered");
            }

            Type serviceType = typeof(ToneIndicator);
            // Activates the service type at the URL chosen above. The returned handle's Unwrap
            // gives the proxy that every later call goes through.
            ObjectHandle handle = Activator.CreateInstance(Assembly.GetAssembly(serviceType).ToString(), serviceType.ToString(), urlAttributes);
            remoteableService = (ToneIndicator)handle.Unwrap();
            // The sponsor renews the remote object's lease by one second each time the lease asks,
            // for as long as the object stays registered.
            sponsor = new ClientSponsor(new TimeSpan(0, 0, 1));
            sponsor.Register(remoteableService);

            // Each event travels from the remote service to a wrapper's LocallyHandle method, then
            // through the wrapper's local delegate to an on... handler. CloseService undoes both
            // links for each of the four pairs.
            statusUpdateEventWrapper = new StatusUpdateEventWrapper();
            statusUpdateEventWrapper.LocalStatusUpdateDelegate += new StatusUpdateEvent(onStatusUpdate);
            remoteableService.statusUpdateEvents += statusUpdateEventWrapper.LocallyHandleStatusUpdate;
            directIOEventWrapper = new DirectIOEventWrapper();
            directIOEventWrapper.LocalDirectIODelegate += new DirectIOEvent(onDirectIO);
            remoteableService.directIOEvents += directIOEventWrapper.LocallyHandleDirectIO;
            errorEventWrapper = new ErrorEventWrapper();
            errorEventWrapper.LocalErrorDelegate += new ErrorEvent(onError);
            remoteableService.errorEvents += errorEventWrapper.LocallyHandleError;
            outputCompleteEventWrapper = new OutputCompleteEventWrapper();
            outputCompleteEventWrapper.LocalOutputCompleteDelegate += new OutputCompleteEvent(onOutputComplete);
            remoteableService.outputCompleteEvents += outputCompleteEventWrapper.LocallyHandleOutputComplete;

            traceLogger.Write(TraceLevel.Verbose, "ToneIndicatorSO", "Remoting completed.");
            // The trace listener is released once construction ends. OpenService initializes
            // tracing again with the real device class and name.
            traceLogger.ReleaseListener();
        }

        /// <summary>
        /// Closes the service if the caller never did. Exceptions are swallowed because a finalizer
        /// has no caller to report them to, and an exception escaping a finalizer would end the
        /// process.
        /// </summary>
        ~ToneIndicatorSO()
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
        /// Queues SOStatusUpdate with the status as its only argument. The call happens later on
        /// the queue's thread, not on the thread that raised the event.
        /// </summary>
        private void onStatusUpdate(object o, StatusUpdateEventArgs arg)
        {
            traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", "Status = " + arg.Status);
            sequenceNumber++;
            if (eventsQueue == null)
                eventsQueue = new GenericEventsQueue();
            eventsQueue.Add(new SendEventToMCS(traceLogger, sequenceNumber, "SOStatusUpdate", coInterface, new object[] { arg.Status }));
        }

        /// <summary>
        /// Builds the three SODirectIO arguments in order: event number, Data and String. String
        /// stays empty when the event carries no Blob.
        /// </summary>
        private void onDirectIO(object o, DirectIOEventArgs arg)
        {
            object[] parameters = { arg.EventNumber, arg.Data, string.Empty };
            // The Blob string is turned into bytes with the system default code page and then
            // encoded by the converter, so the control object receives it in its BinaryConversion
            // form.
            if (arg.Blob != null)
                parameters[2] = binaryConverter.Encode(System.Text.Encoding.Default.GetBytes((string)arg.Blob));
            traceLogger.Write(TraceLevel.Verbose, "onDirectIO", "EventNumber = " + parameters[0] + ", Data = " + parameters[1] + ", String = " + parameters[2]);
            sequenceNumber++;
            if (eventsQueue == null)
                eventsQueue = new GenericEventsQueue();
            eventsQueue.Add(new SendEventToMCS(traceLogger, sequenceNumber, "SODirectIO", coInterface, parameters));
        }

        /// <summary>
        /// Unlike the other events, SOError is called directly rather than queued, because the
        /// ErrorResponse that the control object writes back must reach the service before this
        /// handler returns.
        /// </summary>
        private void onError(object o, ErrorEventArgs arg)
        {
            object[] parameters = { arg.ErrorCode, arg.ErrorCodeExtended, arg.ErrorLocus, arg.ErrorResponse };
            // All four arguments are marked by reference for the late-bound call, but only
            // ErrorResponse is read back afterwards.
            ParameterModifier modifier = new ParameterModifier(4);
            modifier[0] = modifier[1] = modifier[2] = modifier[3] = true;
            traceLogger.Write(TraceLevel.Verbose, "onError", "ErrorCode = " + arg.ErrorCode + ", ErrorCodeExtended = " + arg.ErrorCodeExtended + ", ErrorLocus = " + arg.ErrorLocus);
            coInterface.GetType().InvokeMember("SOError", BindingFlags.InvokeMethod, null, coInterface, parameters, new ParameterModifier[] { modifier }, null, null);
            // InvokeMember writes by-reference results back into the parameters array, so index 3
            // now holds the control object's chosen response.
            arg.ErrorResponse = (int)parameters[3];
            // Passes the response to the service, then tells it through ErrorResponseSetSignal
            // that the value is in place.
            remoteableService.ErrorResponse = arg.ErrorResponse;
            remoteableService.ErrorResponseSetSignal();
            traceLogger.Write(TraceLevel.Verbose, "onError", "ErrorResponse after = " + arg.ErrorResponse);
        }

        private void onOutputComplete(object o, OutputCompleteEventArgs arg)
        {
            traceLogger.Write(TraceLevel.Verbose, "onOutputComplete", "OutputID = " + arg.OutputID);
            sequenceNumber++;
            if (eventsQueue == null)
                eventsQueue = new GenericEventsQueue();
            eventsQueue.Add(new SendEventToMCS(traceLogger, sequenceNumber, "SOOutputComplete", coInterface, new object[] { arg.OutputID }));
        }

        /// <summary>
        /// Called at the start of most public methods, so the two codes describe only the latest
        /// call.
        /// </summary>
        private void clearErrorCodes()
        {
            resultCode = 0;
            resultCodeExtended = 0;
        }

        /// <summary>
        /// Opens the named device on the remote service and returns an OPOS result code, which is 0
        /// on success. GetOpenResult later reports the matching open result.
        /// </summary>
        public int OpenService(string DeviceClass, string DeviceName, [MarshalAs(UnmanagedType.IDispatch)] object COInterface)
        {
            // Restarts tracing under the device class and name given by the caller.
            traceLogger.InitializeTrace(DeviceClass, DeviceName);
            traceLogger.Write(TraceLevel.Verbose, "OpenService", "(" + DeviceClass + ", " + DeviceName + ") - Entry");
            // Stored before the remote open, so events raised from then on are sent to this
            // control object.
            coInterface = COInterface;
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.open(DeviceName, OPOSAppProcess.Id);
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "OpenService", "POSException calling remotableService.open(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                // For any non-POS exception, only the return value becomes OPOS_E_FAILURE, and
                // resultCode stays cleared.
                traceLogger.Write(TraceLevel.Error, "OpenService", "Exception Type: " + e.GetType() + " calling remotableService.open(), msg  = " + e.Message);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
            }
            // Any nonzero rc, whether from the service or from OPOS_E_FAILURE, leaves opened false
            // and sets openResult to OPOS_ORS_SPECIFIC.
            if (rc == (int)OPOS_Results.OPOS_SUCCESS)
            {
                openResult = (int)OPOS_Results.OPOS_SUCCESS;
                opened = true;
            }
            else
                openResult = (int)OPOS_OpenResults.OPOS_ORS_SPECIFIC;
            // The converter gets the device name whether or not the open succeeded.
            binaryConverter.setDeviceName(DeviceName);
            traceLogger.Write(TraceLevel.Verbose, "OpenService", "() - returning " + rc);
            return rc;
        }

        /// <summary>
        /// Closes the remote device, then takes down the event hooks, the sponsor and the proxy.
        /// After one call remoteableService is null, so a second call skips every remote step and
        /// returns 0.
        /// </summary>
        public int CloseService()
        {
            traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                // Only PointOfServiceException is caught here. Any other exception from close
                // leaves the method before the teardown below.
                if (remoteableService != null)
                    remoteableService.close();
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "CloseService", "POSException calling remotableService.close(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            if (remoteableService != null)
            {
                // Remote events are unhooked first, so the service stops calling the wrappers
                // before they are dropped.
                remoteableService.statusUpdateEvents -= statusUpdateEventWrapper.LocallyHandleStatusUpdate;
                remoteableService.directIOEvents -= directIOEventWrapper.LocallyHandleDirectIO;
                remoteableService.errorEvents -= errorEventWrapper.LocallyHandleError;
                remoteableService.outputCompleteEvents -= outputCompleteEventWrapper.LocallyHandleOutputComplete;
            }
            if (statusUpdateEventWrapper != null)
                statusUpdateEventWrapper.LocalStatusUpdateDelegate -= new StatusUpdateEvent(onStatusUpdate);
            statusUpdateEventWrapper = null;
            if (directIOEventWrapper != null)
                directIOEventWrapper.LocalDirectIODelegate -= new DirectIOEvent(onDirectIO);
            directIOEventWrapper = null;
            if (errorEventWrapper != null)
                errorEventWrapper.LocalErrorDelegate -= new ErrorEvent(onError);
            errorEventWrapper = null;
            if (outputCompleteEventWrapper != null)
                outputCompleteEventWrapper.LocalOutputCompleteDelegate -= new OutputCompleteEvent(onOutputComplete);
            outputCompleteEventWrapper = null;
            // opened is cleared only here, when both a sponsor and a proxy still exist.
            if (sponsor != null && remoteableService != null)
            {
                opened = false;
                // Unregistering stops lease renewals, so the remote object can expire once its
                // lease runs out.
                sponsor.Unregister(remoteableService);
                sponsor.Close();
                sponsor = null;
            }
            // Clearing the proxy is what makes later CloseService calls skip the remote steps.
            remoteableService = null;
            traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - returning " + rc);
            return rc;
        }

        /// <summary>
        /// Claims the device for exclusive use, passing Timeout unchanged. Only
        /// PointOfServiceException becomes a result code; any other exception reaches the COM
        /// caller.
        /// </summary>
        public int ClaimDevice(int Timeout)
        {
            traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + Timeout + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.claim(Timeout);
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "ClaimDevice", "POSException calling remotableService.claim(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            traceLogger.Write(TraceLevel.Verbose, "ClaimDevice", "(" + Timeout + ") - returning " + rc);
            return rc;
        }

        /// <summary>
        /// Gives up the claim. Errors are handled the same way as in ClaimDevice.
        /// </summary>
        public int ReleaseDevice()
        {
            traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.release();
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "ReleaseDevice", "POSException calling remotableService.release(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            traceLogger.Write(TraceLevel.Verbose, "ReleaseDevice", "() - returning " + rc);
            return rc;
        }

        /// <summary>
        /// The service reports failure by returning false and filling resultCode and
        /// resultCodeExtended by reference, and rc then takes that code. Unlike ResetStatistics,
        /// arg1 is passed without binary decoding and comes back holding what the service wrote.
        /// </summary>
        public int RetrieveStatistics(ref string arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(arg1) - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                // The result codes are passed by reference, so a false return needs no exception
                // to carry its error.
                if (!remoteableService.retrieveStatistics(ref arg1, ref resultCode, ref resultCodeExtended))
                    rc = resultCode;
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "RetrieveStatistics", "POSException calling remotableService.retrieveStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(" + arg1 + ") - returning " + rc);
            return rc;
        }

        /// <summary>
        /// Discards pending output on the service. A non-POS exception sets both rc and resultCode
        /// to OPOS_E_FAILURE, so a later ResultCode read matches the return value.
        /// </summary>
        public int ClearOutput()
        {
            traceLogger.Write(TraceLevel.Verbose, "ClearOutput", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.clearOutput();
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "ClearOutput", "POSException calling remotableService.clearOutput(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                // Used by this method and the ones below for non-POS exceptions: the message and
                // stack are traced, and the call reports OPOS_E_FAILURE.
                traceLogger.Write(TraceLevel.Error, "ClearOutput", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "ClearOutput", "() - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Passes arg1 and arg2 to the service unchanged. Errors are handled as in ClearOutput.
        /// </summary>
        public int Sound(int arg1, int arg2)
        {
            traceLogger.Write(TraceLevel.Verbose, "Sound", "(" + arg1 + ", " + arg2 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.sound(arg1, arg2);
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "Sound", "POSException calling remotableService.sound(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "Sound", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "Sound", "(" + arg1 + ", " + arg2 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Forwards SoundImmediate with no arguments. Errors are handled as in ClearOutput.
        /// </summary>
        public int SoundImmediate()
        {
            traceLogger.Write(TraceLevel.Verbose, "SoundImmediate", "() - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.soundImmediate();
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "SoundImmediate", "POSException calling remotableService.soundImmediate(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "SoundImmediate", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "SoundImmediate", "() - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// The ref int is wrapped in a one-element array because the service takes an int array by
        /// reference. For example, if arg2 is 0 on entry and the service stores 1 in arg2Array[0],
        /// the caller gets back 1.
        /// </summary>
        public int CompareFirmwareVersion(string arg1, ref int arg2)
        {
            traceLogger.Write(TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1 + ", " + arg2 + ") - Entry");
            int[] arg2Array = { arg2 };
            int rc = 0;
            clearErrorCodes();
            try
            {
                // The firmware file name is decoded from the caller's BinaryConversion form before
                // it is sent.
                remoteableService.compareFirmwareVersion(binaryConverter.DecodeToString(arg1), ref arg2Array);
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "CompareFirmwareVersion", "POSException calling remotableService.compareFirmwareVersion(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "CompareFirmwareVersion", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            // Copied back even after an error, in which case the caller sees whatever the array
            // holds, usually its own input.
            arg2 = arg2Array[0];
            traceLogger.Write(TraceLevel.Verbose, "CompareFirmwareVersion", "(" + arg1 + ", " + arg2 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Decodes the statistics list the same way as other string inputs, then forwards it.
        /// Errors are handled as in ClearOutput.
        /// </summary>
        public int ResetStatistics(string arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.resetStatistics(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "ResetStatistics", "POSException calling remotableService.resetStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "ResetStatistics", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "ResetStatistics", "(" + arg1 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Same decoding and error handling as ResetStatistics, but it calls updateStatistics.
        /// </summary>
        public int UpdateStatistics(string arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.updateStatistics(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "UpdateStatistics", "POSException calling remotableService.updateStatistics(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "UpdateStatistics", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "UpdateStatistics", "(" + arg1 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Decodes the firmware file name and forwards it. Errors are handled as in ClearOutput.
        /// </summary>
        public int UpdateFirmware(string arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.updateFirmware(binaryConverter.DecodeToString(arg1));
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "UpdateFirmware", "POSException calling remotableService.updateFirmware(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "UpdateFirmware", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "UpdateFirmware", "(" + arg1 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Runs a health check at the level arg1. SetPropertyNumber also calls this as a test
        /// before changing BinaryConversion, then reads and clears the codes it leaves behind.
        /// </summary>
        public int CheckHealth(int arg1)
        {
            traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1 + ") - Entry");
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.checkHealth(arg1);
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "CheckHealth", "POSException calling remotableService.checkHealth(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "CheckHealth", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            traceLogger.Write(TraceLevel.Verbose, "CheckHealth", "(" + arg1 + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Data and String both go in and come back. Data travels through a one-element array;
        /// String is decoded before the call and encoded again after it.
        /// </summary>
        public int DirectIO(int Command, ref int Data, ref string String)
        {
            traceLogger.Write(TraceLevel.Verbose, "DirectIO", "(" + Command + ", " + Data + ", " + String + ") - Entry");
            int[] dataArray = { Data };
            object decodedString = binaryConverter.DecodeToString(String);
            int rc = 0;
            clearErrorCodes();
            try
            {
                remoteableService.directIO(Command, ref dataArray, ref decodedString);
            }
            catch (PointOfServiceException ex)
            {
                rc = resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "DirectIO", "POSException calling remotableService.directIO(), resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            catch (Exception e)
            {
                traceLogger.Write(TraceLevel.Error, "DirectIO", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
                rc = (int)OPOS_Results.OPOS_E_FAILURE;
                resultCode = rc;
            }
            // A null string from the service stays null. Otherwise it is turned into bytes with
            // the default code page and encoded for the caller, even when the call failed.
            if (decodedString == null)
                String = null;
            else
                String = binaryConverter.Encode(System.Text.Encoding.Default.GetBytes((string)decodedString));
            // For example, if Data is 5 on entry and the service sets dataArray[0] to 9, the
            // caller sees Data as 9.
            Data = dataArray[0];
            traceLogger.Write(TraceLevel.Verbose, "DirectIO", "(" + Command + ", " + Data + ", " + String + ") - Returning " + rc);
            return rc;
        }

        /// <summary>
        /// Sends the service the OR of both freeze flags. If the control object freezes and the
        /// application does not, events stay frozen; only when both are false are they unfrozen.
        /// Always returns 0 and leaves the result codes untouched.
        /// </summary>
        public int COFreezeEvents(bool Freeze)
        {
            traceLogger.Write(TraceLevel.Verbose, "COFreezeEvents", "(" + Freeze + ")");
            coFreezeEvents = Freeze;
            remoteableService.FreezeEvents = (coFreezeEvents || freezeEvents);
            return 0;
        }

        /// <summary>
        /// Returns the value OpenService stored, without contacting the service or clearing the
        /// codes.
        /// </summary>
        public int GetOpenResult()
        {
            traceLogger.Write(TraceLevel.Verbose, "GetOpenResult", "Returning = " + openResult);
            return openResult;
        }

        /// <summary>
        /// Reads a numeric property by OPOS index. Booleans come back as OposTrue or OposFalse; for
        /// example, a claimed device gives 1 for PIDX_Claimed.
        /// </summary>
        public int GetPropertyNumber(int PropIndex)
        {
            // Reading ResultCode or ResultCodeExtended does not clear them, so they report the
            // previous call. Any other index clears them first.
            if (PropIndex != (int)OPOS_ToneIndicator.PIDX_ResultCode && PropIndex != (int)OPOS_ToneIndicator.PIDX_ResultCodeExtended)
                clearErrorCodes();
            traceLogger.Write(TraceLevel.Verbose, "GetPropertyNumber", "(" + PropIndex + " - " + (OPOS_ToneIndicator)PropIndex + ") - Entry");
            try
            {
                switch ((OPOS_ToneIndicator)PropIndex)
                {
                    case OPOS_ToneIndicator.PIDX_ResultCode: return resultCode;
                    case OPOS_ToneIndicator.PIDX_ResultCodeExtended: return resultCodeExtended;
                    // Answered by the local converter rather than the service, since
                    // BinaryConversion only governs how strings are translated at this boundary.
                    case OPOS_ToneIndicator.PIDX_BinaryConversion: return (int)binaryConverter.BinaryConversion;
                    case OPOS_ToneIndicator.PIDX_Claimed: return remoteableService.Claimed ? OposTrue : OposFalse;
                    case OPOS_ToneIndicator.PIDX_DeviceEnabled: return remoteableService.DeviceEnabled ? OposTrue : OposFalse;
                    case OPOS_ToneIndicator.PIDX_FreezeEvents: return remoteableService.FreezeEvents ? OposTrue : OposFalse;
                    case OPOS_ToneIndicator.PIDX_OutputID: return remoteableService.OutputID;
                    case OPOS_ToneIndicator.PIDX_ServiceObjectVersion: return remoteableService.DeviceServiceVersion;
                    case OPOS_ToneIndicator.PIDX_State: return remoteableService.State;
                    case OPOS_ToneIndicator.PIDX_PowerNotify: return remoteableService.PowerNotify;
                    case OPOS_ToneIndicator.PIDX_PowerState: return remoteableService.PowerState;
                    case OPOS_ToneIndicator.PIDX_CapPowerReporting: return remoteableService.CapPowerReporting;
                    case OPOS_ToneIndicator.PIDX_CapStatisticsReporting: return remoteableService.CapStatisticsReporting ? OposTrue : OposFalse;
                    case OPOS_ToneIndicator.PIDX_CapUpdateStatistics: return remoteableService.CapUpdateStatistics ? OposTrue : OposFalse;
                    case OPOS_ToneIndicator.PIDX_CapCompareFirmwareVersion: return remoteableService.CapCompareFirmwareVersion ? OposTrue : OposFalse;
                    case OPOS_ToneIndicator.PIDX_CapUpdateFirmware: return remoteableService.CapUpdateFirmware ? OposTrue : OposFalse;
                    case OPOS_ToneIndicator.PIDX_AsyncMode: return remoteableService.AsyncMode ? OposTrue : OposFalse;
                    case OPOS_ToneIndicator.PIDX_Tone1Pitch: return remoteableService.Tone1Pitch;
                    case OPOS_ToneIndicator.PIDX_Tone1Volume: return remoteableService.Tone1Volume;
                    case OPOS_ToneIndicator.PIDX_Tone1Duration: return remoteableService.Tone1Duration;
                    case OPOS_ToneIndicator.PIDX_Tone2Pitch: return remoteableService.Tone2Pitch;
                    case OPOS_ToneIndicator.PIDX_Tone2Volume: return remoteableService.Tone2Volume;
                    case OPOS_ToneIndicator.PIDX_Tone2Duration: return remoteableService.Tone2Duration;
                    case OPOS_ToneIndicator.PIDX_InterToneWait: return remoteableService.InterToneWait;
                    case OPOS_ToneIndicator.PIDX_MelodyType: return remoteableService.MelodyType;
                    case OPOS_ToneIndicator.PIDX_MelodyVolume: return remoteableService.MelodyVolume;
                    case OPOS_ToneIndicator.PIDX_CapPitch: return remoteableService.CapPitch ? OposTrue : OposFalse;
                    case OPOS_ToneIndicator.PIDX_CapVolume: return remoteableService.CapVolume ? OposTrue : OposFalse;
                    case OPOS_ToneIndicator.PIDX_CapMelody: return remoteableService.CapMelody;
                }
            }
            catch (PointOfServiceException ex)
            {
                // On a service error, the codes are stored and 0 (OposFalse) is returned as the
                // value.
                traceLogger.Write(TraceLevel.Error, "GetPropertyNumber", "POSException reading " + (OPOS_ToneIndicator)PropIndex + ", ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
                resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                return OposFalse;
            }
            // Reached only for an index the switch does not list. resultCode becomes
            // OPOS_E_ILLEGAL and the value returned is 0.
            resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
            return 0;
        }

        /// <summary>
        /// Writes a numeric property. The method returns nothing, so failures show only in
        /// resultCode and resultCodeExtended. Boolean properties take any nonzero Number as true,
        /// so 2 enables the device just as 1 does.
        /// </summary>
        public void SetPropertyNumber(int PropIndex, int Number)
        {
            clearErrorCodes();
            traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex + " - " + (OPOS_ToneIndicator)PropIndex + ", " + Number + ") - Entry");
            try
            {
                switch ((OPOS_ToneIndicator)PropIndex)
                {
                    case OPOS_ToneIndicator.PIDX_BinaryConversion:
                        // Only OPOS_SUCCESS, OPOS_E_NOTCLAIMED or OPOS_E_DISABLED from an internal
                        // CheckHealth allow the change. Any other result is left in resultCode,
                        // and the conversion mode stays as it was.
                        int healthResult = CheckHealth(OPOSConstants.OPOS_CH_INTERNAL);
                        if (healthResult == (int)OPOS_Results.OPOS_SUCCESS || healthResult == (int)OPOS_Results.OPOS_E_NOTCLAIMED || healthResult == (int)OPOS_Results.OPOS_E_DISABLED)
                        {
                            // CheckHealth set its own codes, so they are cleared again before the
                            // property changes.
                            clearErrorCodes();
                            binaryConverter.BinaryConversion = (OPOS_BinaryConversion)Number;
                        }
                        else
                            resultCode = healthResult;
                        break;
                    case OPOS_ToneIndicator.PIDX_FreezeEvents:
                        // Stores the application flag that COFreezeEvents later ORs with its own.
                        // This write sends the application flag alone.
                        freezeEvents = Number != 0;
                        remoteableService.FreezeEvents = freezeEvents;
                        break;
                    case OPOS_ToneIndicator.PIDX_DeviceEnabled: remoteableService.DeviceEnabled = Number != 0; break;
                    case OPOS_ToneIndicator.PIDX_PowerNotify: remoteableService.PowerNotify = Number; break;
                    case OPOS_ToneIndicator.PIDX_AsyncMode: remoteableService.AsyncMode = Number != 0; break;
                    case OPOS_ToneIndicator.PIDX_Tone1Pitch: remoteableService.Tone1Pitch = Number; break;
                    case OPOS_ToneIndicator.PIDX_Tone1Volume: remoteableService.Tone1Volume = Number; break;
                    case OPOS_ToneIndicator.PIDX_Tone1Duration: remoteableService.Tone1Duration = Number; break;
                    case OPOS_ToneIndicator.PIDX_Tone2Pitch: remoteableService.Tone2Pitch = Number; break;
                    case OPOS_ToneIndicator.PIDX_Tone2Volume: remoteableService.Tone2Volume = Number; break;
                    case OPOS_ToneIndicator.PIDX_Tone2Duration: remoteableService.Tone2Duration = Number; break;
                    case OPOS_ToneIndicator.PIDX_InterToneWait: remoteableService.InterToneWait = Number; break;
                    case OPOS_ToneIndicator.PIDX_MelodyType: remoteableService.MelodyType = Number; break;
                    case OPOS_ToneIndicator.PIDX_MelodyVolume: remoteableService.MelodyVolume = Number; break;
                    // Read-only and unknown indexes are refused with OPOS_E_ILLEGAL, and nothing
                    // is sent to the service.
                    default: resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL; break;
                }
            }
            catch (PointOfServiceException ex)
            {
                resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                traceLogger.Write(TraceLevel.Error, "SetPropertyNumber", "POSException setting " + (OPOS_ToneIndicator)PropIndex + ", resultCode = " + resultCode + " extended = " + resultCodeExtended);
            }
            traceLogger.Write(TraceLevel.Verbose, "SetPropertyNumber", "(" + PropIndex + ", " + Number + ") - Exit");
        }

        /// <summary>
        /// Returns one of four text properties from the service. A service error stores its codes
        /// and returns [Error].
        /// </summary>
        public string GetPropertyString(int PropIndex)
        {
            clearErrorCodes();
            traceLogger.Write(TraceLevel.Verbose, "GetPropertyString", "(" + PropIndex + " - " + (OPOS_ToneIndicator)PropIndex + ") - Entry");
            try
            {
                switch ((OPOS_ToneIndicator)PropIndex)
                {
                    case OPOS_ToneIndicator.PIDX_CheckHealthText: return remoteableService.CheckHealthText;
                    case OPOS_ToneIndicator.PIDX_ServiceObjectDescription: return remoteableService.DeviceServiceDescription;
                    case OPOS_ToneIndicator.PIDX_DeviceDescription: return remoteableService.PhysicalDeviceDescription;
                    case OPOS_ToneIndicator.PIDX_DeviceName: return remoteableService.PhysicalDeviceName;
                }
            }
            catch (PointOfServiceException ex)
            {
                traceLogger.Write(TraceLevel.Error, "GetPropertyString", "POSException reading " + (OPOS_ToneIndicator)PropIndex + ", ErrorCode = " + ex.ErrorCode + " ErrorCodeExtended = " + ex.ErrorCodeExtended);
                resultCode = ex.ErrorCode;
                resultCodeExtended = ex.ErrorCodeExtended;
                return "[Error]";
            }
            // Any index the switch does not list gives OPOS_E_ILLEGAL and the same [Error] text.
            resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
            return "[Error]";
        }

        /// <summary>
        /// No string property is writable, so every call ends with OPOS_E_ILLEGAL in resultCode,
        /// and String is ignored.
        /// </summary>
        public void SetPropertyString(int PropIndex, string String)
        {
            clearErrorCodes();
            resultCode = (int)OPOS_Results.OPOS_E_ILLEGAL;
        }
    }
}
