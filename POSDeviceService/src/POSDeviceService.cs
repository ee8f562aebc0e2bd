/*
 * Runs as a Windows service that exposes the device classes of the service objects for client
 * activation over .NET Remoting. OnStart builds an IPC channel and a local TCP channel, registers
 * both, sets the application name and registers each device type as client-activated. OnStop
 * unregisters the channels that OnStart stored in the channels field, so it relies on OnStart
 * having run first.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using System.ServiceProcess;
using ibm.pos.serviceobjects;

namespace POSDeviceService
{
    /// <summary>
    /// The device service: serves the device objects of ibmposserviceobjects.dll for client
    /// activation at ipc://POSService/IBMPOSServices and tcp://127.0.0.1:8051/IBMPOSServices.
    /// </summary>
    public class POSDeviceService : ServiceBase
    {
        /// <summary>
        /// Kept from OnStart so that OnStop unregisters the same channel objects it registered.
        /// </summary>
        private IChannel[] channels;

        public POSDeviceService()
        {
            // The name POSServiceController looks the service up by.
            ServiceName = "Toshiba OPOS Device Services";
        }

        static void Main()
        {
            ServiceBase.Run(new POSDeviceService());
        }

        protected override void OnStart(string[] args)
        {
            IDictionary ipcProperties = new Hashtable();
            ipcProperties["portName"] = "POSService";
            // The IPC channel takes an account name rather than a SID, so the Everyone group is
            // translated to its local name for the system's language.
            ipcProperties["authorizedGroup"] = SID.getRegionalEveryoneFromSID();
            IDictionary tcpProperties = new Hashtable();
            tcpProperties["port"] = 8051;
            // Makes the TCP channel refuse connections that do not come from the local machine.
            tcpProperties["rejectRemoteRequests"] = true;
            // TypeFilterLevel.Full on the server sinks lets the binary formatter deserialize every
            // serializable type, such as object references that clients pass in, rather than only
            // the low-level set.
            channels = new IChannel[] {
                new IpcChannel(ipcProperties, new BinaryClientFormatterSinkProvider(), new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full }),
                new TcpChannel(tcpProperties, new BinaryClientFormatterSinkProvider(), new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full }) };
            // Passing false registers the channels without requiring encryption or signing.
            foreach (IChannel channel in channels)
                ChannelServices.RegisterChannel(channel, false);

            RemotingConfiguration.ApplicationName = "IBMPOSServices";
            // Each client's new of one of these fifteen types creates its own instance in this
            // process.
            foreach (Type type in new Type[] { typeof(CashDrawer), typeof(CheckScanner), typeof(ElectronicJournal), typeof(FiscalPrinter), typeof(HardTotals), typeof(Keylock), typeof(LineDisplay), typeof(MICR), typeof(MSR), typeof(MotionSensor), typeof(POSKeyboard), typeof(POSPrinter), typeof(Scale), typeof(Scanner), typeof(ToneIndicator) })
                RemotingConfiguration.RegisterActivatedServiceType(type);
        }

        protected override void OnStop()
        {
            // Only the channels are removed here; the activated type registrations stay for the
            // life of the process.
            foreach (IChannel channel in channels)
                ChannelServices.UnregisterChannel(channel);
        }
    }
}
