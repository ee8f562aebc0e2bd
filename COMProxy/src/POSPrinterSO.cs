using System;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Reflection;
using System.Text;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using ibm.pos.serviceobjects;
using ibm.pos.serviceobjects.events;
using ibm.pos.serviceobjects.exceptions;
using ibm.pos.serviceobjects.constants;

namespace COMProxy
{
	[ProgId("IBM.SDIPOSPrinterSO")]
	public partial class POSPrinterSO : IPOSPrinter
	{

		/// These properties are not exposed to MCS
		
		/// COM wrapper Event Handler
		private Object coInterface = null;

		/// POS Remotable Printer Service object that this Wrapper uses
		private POSPrinter remoteableService;
		private int resultCode = 0;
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
		private bool freezeEvents = false;

		// Used to flag if the device is opened or not
		private bool opened = false;

		// Trace logging
		private TraceLogger traceLogger;

		// IPC and Tcp Channels
		private IChannel theChannel;

		// For AIP_OPOS_FORCE_TCP variable
		private Process OPOSAppProcess;

		//For set character set
		private bool askForCharacterSet = true;
		private int codePage = 0;

		// Event Wrappers
		private StatusUpdateEventWrapper statusUpdateEventWrapper = null;
		private DirectIOEventWrapper directIOEventWrapper = null;
		private ErrorEventWrapper errorEventWrapper = null;
		private OutputCompleteEventWrapper outputCompleteEventWrapper = null;

		// Sequencing of events
		uint sequenceNumber = 0;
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

		public POSPrinterSO()
		{
			//Log using the same trace settings
			traceLogger = new TraceLogger();
			traceLogger.InitializeTrace("POSPrinter", String.Empty);
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "POSPrinterSO", "Remoting Started ...");

			//
			// For debugging purposes, we need to get the process before setting the lease policies.
			//
			opened = false;
			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, ToString(), "Get Current Process:");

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

			//Set the enhanced level of Full for the binary formatter.  This is required for us to be able
			//to send across objects.  Notably the ErrorEventArgs
			//The channel which is supporting the client/server activation will need to be configured such that it has an enhanced type filter level
			//for DCOM/.Net Object Remoting
			// Make sure the clientsinkprovider is the same type as server sink provider
			BinaryServerFormatterSinkProvider sinkProvider = new BinaryServerFormatterSinkProvider();
			sinkProvider.TypeFilterLevel = TypeFilterLevel.Full;

			BinaryClientFormatterSinkProvider clientSinkProvider = new BinaryClientFormatterSinkProvider();

			System.Collections.IDictionary channelData = new System.Collections.Hashtable();

			//IpcChannel for .Net Remoting object is for performance and availability for integrated applications and devices on the same computer,
			//to communicate.
			System.Runtime.Remoting.Activation.UrlAttribute[] attr = new System.Runtime.Remoting.Activation.UrlAttribute[1];
			Boolean foundIPC = false;

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "POSPrinterSO", "Remoting is choosing channel ...");

			//Allow us to use only TCP Channel by setting a machine environment variable AIP_OPOS_FORCE_TCP to ON
			String bForceTcp = System.Environment.GetEnvironmentVariable("AIP_OPOS_FORCE_TCP");

			if (bForceTcp != null && String.Compare(bForceTcp, "ON", true)== 0)
			{
				foundIPC = false;
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "POSPrinterSO", "AIP_OPOS_FORCE_TCP is ON");

					// Force console output - DO NOT LOCALIZE
					Console.WriteLine("AIP_OPOS_FORCE_TCP is ON");
				}
			}
			else
			{
                // Find the IpcChannel in the System.Runtime.Remoting assembly using Reflection
                Type[] aTypes = typeof(TcpChannel).Assembly.GetTypes();

                foreach (Type t in aTypes)
                {
                    if (t.Name.Equals("IpcChannel"))
                    {
                        foundIPC = true;

                        //Create an instance of that type - we can use a string parameter for the constructor to 
                        //change the port.  However, for the 'localChannel' to which we want to connect, this 
                        //does not have much effect.  Therefore we will use a random GUID as the port name.
                        //In addition, policy grants ALL* read write access.
                        Guid portName = Guid.NewGuid();
                        string portString = portName.ToString();

                        channelData["name"]  = "POSServiceChannel";
                        channelData["portName"] = portString;
                        channelData["typeFilterLevel"] = "Full";
                        channelData["authorizedGroup"] = SID.getRegionalEveryoneFromSID();
                        object[] ctorParams = { channelData, clientSinkProvider, sinkProvider };
                        theChannel = (IChannel)Activator.CreateInstance(t, ctorParams);
                        attr[0] =  new System.Runtime.Remoting.Activation.UrlAttribute("ipc://" + "POSService" + "/" +"IBMPOSServices");

						if (traceLogger.isActive())
							traceLogger.Write(TraceLevel.Verbose, "POSPrinterSO", "authorizedGroup = " + channelData["authorizedGroup"]);

                        break;
                    }
                }
			}

            if (!foundIPC)
            {
                //Fall back to Tcp Channel if IpcChannel is not available
                channelData["port"] = 0;   // let Windows chooses an unused port to avoid conflict
                String instanceChannelName = System.Guid.NewGuid().ToString();
                channelData["name"] = instanceChannelName;
                channelData["typeFilterLevel"] = TypeFilterLevel.Full;
                channelData["rejectRemoteRequests"] = true;   // the service runs on this computer; accept only local connections

                theChannel = new TcpChannel(channelData, clientSinkProvider, sinkProvider);
                attr[0] = new System.Runtime.Remoting.Activation.UrlAttribute("tcp://127.0.0.1:8051/IBMPOSServices");
            }

            if (traceLogger.isActive())
                traceLogger.Write(TraceLevel.Verbose, "POSPrinterSO", "IPCFound = " + foundIPC);

			//Register the remote service with our host channel application
			//Register the instance channel name and not the service's
			try
			{
				ChannelServices.RegisterChannel(theChannel, false);
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "POSPrinterSO", "Channel " + theChannel.ChannelName + " has been registered");
			}
			catch(RemotingException)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "POSPrinterSO", "Channel " + theChannel.ChannelName + " was already registered");
			}

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "POSPrinterSO", "Number of Registered Channels = " + ChannelServices.RegisteredChannels.Length);

			foreach (IChannel i in ChannelServices.RegisteredChannels)
			{
				if (traceLogger.isActive())
				{
					traceLogger.Write(TraceLevel.Verbose, "POSPrinterSO", "Channel Name: " + i.ChannelName);
					traceLogger.Write(TraceLevel.Verbose, "POSPrinterSO", "Channel Priority: " + i.ChannelPriority);
				}
			}

			//Get a refrence to the Type info for the remote activated POS Service
			//Note:  we do not consider the lifetime of this object, as we will
			//allow it to renew / the logic being that it belongs to the run time manager
			//object which will be expected to lease it. 
			//
			Type tyServe = typeof(POSPrinter);
			
			{
				Assembly AssemblySource = Assembly.GetAssembly(tyServe);
				//Create the object using it's full name  
				ObjectHandle oh = (ObjectHandle)Activator.CreateInstance(AssemblySource.ToString(), tyServe.ToString(), attr);
				//Unwrap to get a 'useable' refrence to serverObject.
				this.remoteableService = (ibm.pos.serviceobjects.POSPrinter)oh.Unwrap();
				ILease lease = (ILease)((MarshalByRefObject)remoteableService).GetLifetimeService();
				sponsor = new ClientSponsor(TimeSpan.FromSeconds(1));

				sponsor.Register((MarshalByRefObject)(this.remoteableService));

				/// Create Event Wrappers
				statusUpdateEventWrapper = new StatusUpdateEventWrapper();
				statusUpdateEventWrapper.LocalStatusUpdateDelegate += new StatusUpdateEvent(this.onStatusUpdate);
				this.remoteableService.statusUpdateEvents += new StatusUpdateEvent(this.statusUpdateEventWrapper.LocallyHandleStatusUpdate);
			
				directIOEventWrapper = new DirectIOEventWrapper();
				directIOEventWrapper.LocalDirectIODelegate += new DirectIOEvent(this.onDirectIO);
				this.remoteableService.directIOEvents += new DirectIOEvent(this.directIOEventWrapper.LocallyHandleDirectIO);
		
				errorEventWrapper = new ErrorEventWrapper();
				errorEventWrapper.LocalErrorDelegate += new ErrorEvent(this.onError);
				this.remoteableService.errorEvents +=  new ErrorEvent(this.errorEventWrapper.LocallyHandleError);
			
				outputCompleteEventWrapper = new OutputCompleteEventWrapper();
				outputCompleteEventWrapper.LocalOutputCompleteDelegate += new OutputCompleteEvent(this.onOutputComplete);
				this.remoteableService.outputCompleteEvents +=  new OutputCompleteEvent(this.outputCompleteEventWrapper.LocallyHandleOutputComplete);

				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "POSPrinterSO", "Remoting completed.");
				traceLogger.ReleaseListener(); // clear since remoting doesn't automatically call dispose on the logger
			}
		}

		// Make sure service is released on MCS crash
		~POSPrinterSO()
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

		// methods event handlers for remote events
		private void onStatusUpdate(Object o, StatusUpdateEventArgs arg)
		{
			Type t = coInterface.GetType();
			object[] param = new Object[1];
			
			param[0] = new Object();
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", " - Entry");

			param[0] = arg.Status;

			string buf = string.Format("Status = {0}", param[0]);
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", buf);

			//Enqueue Event request
			SequenceNumber++;
			if (eventsQueue == null)
				eventsQueue = new GenericEventsQueue();
			eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SOStatusUpdate", coInterface, param));

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onStatusUpdate", " - Exit");
		}
		
		// DirectIO
		private void onDirectIO(Object o,DirectIOEventArgs arg)
		{
			Type t = coInterface.GetType();
			object[] param = new Object[3];
			
			param[0] = new Object();
			param[1] = new Object();
			param[2] = new Object();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onDirectIO", " - Entry");

			param[0] = arg.EventNumber;
			param[1] = arg.Data;
			
			if (arg.Blob == null)
			{
				param[2] = String.Empty;
			}
			else
			{
				//Generic for all codepages
				byte[] baBlob = System.Text.Encoding.Default.GetBytes((string)arg.Blob);
				param[2] = binaryConverter.Encode(baBlob);
			}

			string buf = "EventNumber = " + param[0];
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onDirectIO", buf);
			buf = "Data = " + param[1];
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onDirectIO", buf);
			buf = "String = " + param[2];
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onDirectIO", buf);

			//Enqueue Event request
			SequenceNumber++;
			if (eventsQueue == null)
				eventsQueue = new GenericEventsQueue();
			eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SODirectIO", coInterface, param));

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onDirectIO",
					String.Format(" - Exit - Sequence:{0}", SequenceNumber));
		}
	
		// error
		private void onError(Object o, ErrorEventArgs arg)
		{
			Type t = coInterface.GetType();

			object[] param = new Object[4];
			ParameterModifier[] pm = new ParameterModifier[1];
			ParameterModifier p = new ParameterModifier(4);

			param[0] = new Object();
			param[1] = new Object();
			param[2] = new Object();
			param[3] = new Object();
			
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
			
			string buf = "ErrorCode = " + param[0];
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onError", buf);
			buf = "ErrorCodeExtended = " + param[1];
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onError", buf);
			buf = "ErrorLocus = " + param[2];
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onError", buf);
			buf = "ErrorResponse before = " + param[3];
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onError", buf);
			t.InvokeMember("SOError", BindingFlags.InvokeMethod, null, coInterface, param, pm, null, null);

			arg.ErrorResponse = (int)param[3];
			this.remoteableService.ErrorResponse =  arg.ErrorResponse;
            this.remoteableService.ErrorResponseSetSignal();
			 
			buf = "ErrorResponse after = " + arg.ErrorResponse;
			if (traceLogger.isActive())
			{
				traceLogger.Write(TraceLevel.Verbose, "onError", buf);
				traceLogger.Write(TraceLevel.Verbose, "onError", " - Exit");
			}
		}
	
		// outputComplete
		private void onOutputComplete(Object o,OutputCompleteEventArgs arg)
		{
			Type t = coInterface.GetType();
			object[] param = new Object[1];
			
			param[0] = new Object();

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onOutputComplete", " - Entry");
			param[0] = arg.OutputID;

			string buf = "OutputID = " + param[0];
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onOutputComplete", buf);
			
			//Enqueue Event request
			SequenceNumber++;
			if (eventsQueue == null)
				eventsQueue = new GenericEventsQueue();
			eventsQueue.Add(new SendEventToMCS(traceLogger, SequenceNumber, "SOOutputComplete", coInterface, param));

			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "onOutputComplete",
					String.Format(" - Exit - Sequence:{0}", SequenceNumber));
		}
	
		// printer specific methods
		public int RetrieveStatistics(ref String arg1)
		{
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(arg1) - Entry");

			int rCode = 0;
		
			clearErrorCodes();

			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "Calling remotableService.retrieveStatistics()");
				if (!remoteableService.retrieveStatistics(ref arg1, ref resultCode, ref resultCodeExtended))
				{
					rCode = resultCode;
				}
			}
			catch (PointOfServiceException ex)
			{
				rCode = ex.ErrorCode;
				this.resultCode = rCode;
				this.resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "RetrieveStatistics", "POSException calling remotableService.retrieveStatistics()" +
						", resultCode = " + this.resultCode + " extended = " + this.resultCodeExtended);
			}
	
			if (traceLogger.isActive())
				traceLogger.Write(TraceLevel.Verbose, "RetrieveStatistics", "(" + arg1 + ") - returning " + rCode);
			return rCode;
		}
	
		public int CutPaper(int arg1)
		{
			traceLogger.Write(TraceLevel.Verbose, "CutPaper", "(" + arg1 + ") - Entry");

			int rCode = 0;
		
			clearErrorCodes();
			
			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "cutPaper(arg1)", "Calling remotableService.cutPaper(arg1)");
				remoteableService.cutPaper(arg1);
			}
			catch (PointOfServiceException ex)
			{
				rCode = ex.ErrorCode;
				this.resultCode = rCode;
				this.resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "cutPaper(arg1)", "POSException calling remotableService.cutPaper(arg1)" +
						", resultCode = " + this.resultCode + " extended = " + this.resultCodeExtended);
			}
			catch (System.Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "cutPaper(arg1)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				rCode = OPOS_Constants.OPOS_E_FAILURE;
				this.resultCode = rCode;
			}
				
			traceLogger.Write(TraceLevel.Verbose, "CutPaper", "(" + arg1 + ") - Returning " + rCode);
			return rCode;
		}
	
		public int DrawRuledLine(int arg1, String arg2, int arg3, int arg4, int arg5, int arg6)
		{
			traceLogger.Write(TraceLevel.Verbose, "DrawRuledLine", "(" + arg1 + ", " + arg2 + ", " +
				arg3 + ", " + arg4 + ", " + arg5 + ", " + arg6 + ") - Entry");

			int rCode = 0;
		
			clearErrorCodes();
			
			try
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Verbose, "drawRuledLine(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4, arg5, arg6)", "Calling remotableService.drawRuledLine(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4, arg5, arg6)");
				remoteableService.drawRuledLine(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4, arg5, arg6);
			}
			catch (PointOfServiceException ex)
			{
				rCode = ex.ErrorCode;
				this.resultCode = rCode;
				this.resultCodeExtended = ex.ErrorCodeExtended;
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "drawRuledLine(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4, arg5, arg6)", "POSException calling remotableService.drawRuledLine(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4, arg5, arg6)" +
						", resultCode = " + this.resultCode + " extended = " + this.resultCodeExtended);
			}
			catch (System.Exception e)
			{
				if (traceLogger.isActive())
					traceLogger.Write(TraceLevel.Error, "drawRuledLine(arg1, binaryConverter.DecodeToString(arg2), arg3, arg4, arg5, arg6)", "COM Exception e.Message " + e.Message + " e.StackTrace " + e.StackTrace);
				rCode = OPOS_Constants.OPOS_E_FAILURE;
				this.resultCode = rCode;
			}
		
			traceLogger.Write(TraceLevel.Verbose, "DrawRuledLine", "(" + arg1 + ", " + arg2 + ", " +
				arg3 + ", " + arg4 + ", " + arg5 + ", " + arg6 + ") - Returning " + rCode);
			return rCode;
		}
	
		// standard base class methods
		public int CloseService()
		{
			traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - Entry");

			int rCode = 0;
		
			clearErrorCodes();

			try
			{
				traceLogger.Write(TraceLevel.Verbose, "CloseService", "remoteableService = " + remoteableService);
				if (remoteableService != null)
				{
					traceLogger.Write(TraceLevel.Verbose, "CloseService", "Calling remotableService.close()");
					remoteableService.close();
				}
			}
			catch (PointOfServiceException ex)
			{
				rCode = ex.ErrorCode;
				this.resultCode = rCode;
				this.resultCodeExtended = ex.ErrorCodeExtended;
				traceLogger.Write(TraceLevel.Error, "CloseService", "POSException calling remotableService.close()" +
					", resultCode = " + this.resultCode + " extended = " + this.resultCodeExtended);
			}
	
			/// Unsubscribe listeners from event delegates
			if (remoteableService != null)
					this.remoteableService.statusUpdateEvents -= new StatusUpdateEvent(this.statusUpdateEventWrapper.LocallyHandleStatusUpdate);

			if (statusUpdateEventWrapper != null)
				statusUpdateEventWrapper.LocalStatusUpdateDelegate -= new StatusUpdateEvent(this.onStatusUpdate);
			statusUpdateEventWrapper = null;
			
			if (remoteableService != null)
				this.remoteableService.directIOEvents -= new DirectIOEvent(this.directIOEventWrapper.LocallyHandleDirectIO);

			if (directIOEventWrapper != null)
				directIOEventWrapper.LocalDirectIODelegate -= new DirectIOEvent(this.onDirectIO);
			directIOEventWrapper = null;
			
			if (remoteableService != null)
			 this.remoteableService.errorEvents -= new ErrorEvent(this.errorEventWrapper.LocallyHandleError);

			if (errorEventWrapper != null)
				errorEventWrapper.LocalErrorDelegate -= new ErrorEvent(this.onError);
			errorEventWrapper = null;


			if (remoteableService != null)
			this.remoteableService.outputCompleteEvents -= new OutputCompleteEvent(this.outputCompleteEventWrapper.LocallyHandleOutputComplete);
			
			if (outputCompleteEventWrapper != null)
				outputCompleteEventWrapper.LocalOutputCompleteDelegate -= new OutputCompleteEvent(this.onOutputComplete);
			outputCompleteEventWrapper = null;

			
			if (sponsor != null && remoteableService != null)
			{
				opened = false;
				sponsor.Unregister((MarshalByRefObject) remoteableService);
				sponsor.Close();
				sponsor = null;
			}

			remoteableService = null;
		
			traceLogger.Write(TraceLevel.Verbose, "CloseService", "() - returning " + rCode);
			return rCode;
		}
	}
}
