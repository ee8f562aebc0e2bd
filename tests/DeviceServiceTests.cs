/*
 * Checks that the running device service serves JavaPOS device objects over both IPC and TCP
 * remoting. It also checks that the controller program can stop, start and restart the service.
 * These tests share the DeviceService fixture, so each test must leave the service running for the
 * next.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting.Activation;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Runtime.Remoting.Channels.Tcp;
using ibm.pos.serviceobjects;
using Xunit;

namespace tests
{
    [Collection("DeviceService")]
    public class DeviceServiceTests
    {
        private readonly DeviceService service;

        public DeviceServiceTests(DeviceService service)
        {
            this.service = service;
        }

        /// <summary>
        /// Registers each client channel only when no channel of that name exists, because
        /// registering a name twice is refused. It then activates a CashDrawer at the URL and reads
        /// its State.
        /// </summary>
        private static int StateThrough(string url)
        {
            foreach (IChannel channel in new IChannel[] { new IpcClientChannel(), new TcpClientChannel() })
                if (ChannelServices.GetChannel(channel.ChannelName) == null)
                    ChannelServices.RegisterChannel(channel, false);
            CashDrawer drawer = (CashDrawer)Activator.CreateInstance(typeof(CashDrawer), null, new object[] { new UrlAttribute(url) });
            int state = drawer.State;
            // Closing a device that was never opened fails, and ends the device's JNI thread.
            Assert.Throws<ibm.pos.serviceobjects.exceptions.PointOfServiceException>(() => drawer.close());
            return state;
        }

        [Fact]
        public void DeviceObjectsAreServedOverIpcAndTcp()
        {
            Assert.Equal(1, StateThrough("ipc://POSService/IBMPOSServices"));
            Assert.Equal(1, StateThrough("tcp://127.0.0.1:8051/IBMPOSServices"));
        }

        /// <summary>
        /// The exit code is cast to sbyte, so a negative return such as -3, reported by the process
        /// as 253, reads as -3 again.
        /// </summary>
        private static int Controller(string command)
        {
            Process controller = Process.Start(new ProcessStartInfo("mono", "POSServiceController.exe " + command) { UseShellExecute = false, WorkingDirectory = DeviceService.Folder });
            controller.WaitForExit();
            return (sbyte)controller.ExitCode;
        }

        /// <summary>
        /// The order matters: the service is stopped before the second stop and PAUSE are tried,
        /// and the test ends with the service answering again.
        /// </summary>
        [Fact]
        public void TheControllerStopsStartsAndRestartsTheService()
        {
            Assert.Equal(0, Controller("STOP"));
            Assert.False(service.Running);
            Assert.Equal(-3, Controller("stop"));
            Assert.Equal(-11, Controller("PAUSE"));
            Assert.Equal(0, Controller("START"));
            service.WaitUntilAnswering();
            Assert.Equal(1, StateThrough("ipc://POSService/IBMPOSServices"));
            Assert.Equal(0, Controller("RESTART"));
            service.WaitUntilAnswering();
            Assert.Equal(1, StateThrough("ipc://POSService/IBMPOSServices"));
        }
    }
}
